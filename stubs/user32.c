/* Stand-in for user32.dll's FindWindow and ShowWindow on X11. */
#include <string.h>
#include <unistd.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

static Display *oDisplay;

static Window FindByName(Window oWindow, const char *sName)
{
    Window oRoot, oParent, *oChildren, oFound = 0;
    unsigned int i, nChildren;
    char *sTitle;

    if (XFetchName(oDisplay, oWindow, &sTitle))
    {
        int bMatch = (strcmp(sTitle, sName) == 0);
        XFree(sTitle);
        if (bMatch)
        {
            return oWindow;
        }
    }

    if (!XQueryTree(oDisplay, oWindow, &oRoot, &oParent, &oChildren, &nChildren))
    {
        return 0;
    }
    for (i = 0; i < nChildren && !oFound; i++)
    {
        oFound = FindByName(oChildren[i], sName);
    }
    if (oChildren)
    {
        XFree(oChildren);
    }
    return oFound;
}

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    Window oFound = 0;
    int i;

    if (!oDisplay)
    {
        oDisplay = XOpenDisplay(NULL);
    }
    if (!oDisplay || !lpWindowName)
    {
        return 0;
    }
    /* The terminal sets a new title a moment after it is written, so look for up to a second. */
    for (i = 0; i < 10 && !oFound; i++)
    {
        oFound = FindByName(DefaultRootWindow(oDisplay), lpWindowName);
        if (!oFound)
        {
            usleep(100000);
        }
    }
    return (void *)oFound;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    if (nCmdShow == 0)
    {
        XUnmapWindow(oDisplay, (Window)hWnd);
    }
    else
    {
        XMapWindow(oDisplay, (Window)hWnd);
    }
    XFlush(oDisplay);
    return 1;
}
