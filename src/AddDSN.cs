/*
 * Registers ODBC data sources through the Windows setup API. Each entry's driver and fields become
 * a NUL-separated attribute list for SQLConfigDataSource, and the results are combined so any
 * single failure makes the whole call return false.
 */
using System;
using System.Runtime.InteropServices;

namespace ODBC_Tool
{
    public class AddDSN
    {
        [DllImport("ODBCCP32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SQLConfigDataSource(IntPtr hwndParent, int fRequest, string lpszDriver, string lpszAttributes);

        public bool TryAddDSN(ODBCs oODBCs)
        {
            // True only when every entry is added; an empty array leaves false.
            bool bRet = (oODBCs.ODBCArray.Length > 0);

            foreach(ODBC oODBC in oODBCs.ODBCArray)
            {
                IntPtr hwndParent = IntPtr.Zero;
                // 1 is the ODBC_ADD_DSN request, which adds a new user data source.
                int fRequest = 1;

                string lpszDriver = (oODBC.Driver + "\0");

                // Key=value pairs are separated by NUL and the list ends with an extra NUL.
                // Trusted_Connection=yes asks for Windows authentication.
                string lpszAttributes = ("DSN=" + oODBC.Name +
                    "\0Database=" + oODBC.DB +
                    "\0Server=" + oODBC.Server +
                    "\0Description=" + oODBC.Description +
                    "\0Trusted_Connection=yes\0");

                // The non-short-circuit &= still tries every later entry after a failure.
                bRet &= CreateDataSource(hwndParent, fRequest, lpszDriver, lpszAttributes);
            }

            return bRet;
        }

        public static bool CreateDataSource(IntPtr hwndParent, int fRequest, string lpszDriver,
            string lpszAttributes)
        {
            return SQLConfigDataSource(hwndParent, fRequest, lpszDriver, lpszAttributes);
        }
    }
}
