/* Stand-in for the setup library of the "SQL Server" ODBC driver: unixODBC's
   SQLConfigDataSource calls its ConfigDSN, which no driver in Debian has. */
#include <string.h>
#include <odbcinst.h>

BOOL INSTAPI ConfigDSN(HWND hwndParent, WORD fRequest, LPCSTR lpszDriver, LPCSTR lpszAttributes)
{
    char sDSN[256] = "";
    char sPair[1024];
    LPCSTR p;

    if (fRequest != ODBC_ADD_DSN)
    {
        return 0;
    }

    for (p = lpszAttributes; *p; p += strlen(p) + 1)
    {
        if (strncmp(p, "DSN=", 4) == 0)
        {
            strncpy(sDSN, p + 4, sizeof(sDSN) - 1);
        }
    }

    if (!*sDSN || !SQLWriteDSNToIni(sDSN, lpszDriver))
    {
        return 0;
    }

    for (p = lpszAttributes; *p; p += strlen(p) + 1)
    {
        char *sValue;

        strncpy(sPair, p, sizeof(sPair) - 1);
        sPair[sizeof(sPair) - 1] = '\0';
        sValue = strchr(sPair, '=');
        if (!sValue || strncmp(p, "DSN=", 4) == 0)
        {
            continue;
        }
        *sValue++ = '\0';
        if (!SQLWritePrivateProfileString(sDSN, sPair, sValue, "odbc.ini"))
        {
            return 0;
        }
    }

    return 1;
}
