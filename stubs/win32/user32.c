/*
 * Stand-in for user32.dll (Windows), for running under Mono on Linux.
 * Holds only the window functions the program calls. Mono's WinForms draws through X11 and
 * has no Win32 windows, so no handle names a window here: each function answers as Windows
 * does for a window it cannot find (not minimised, nothing shown, no window found).
 */
#include <errno.h>
#include <stddef.h>

#define ERROR_INVALID_WINDOW_HANDLE 1400
#define ERROR_INVALID_CURSOR_HANDLE 1402

int IsIconic(void *hWnd)
{
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return 0;
}

int ShowWindowAsync(void *hWnd, int cmdShow)
{
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return 0;
}

int SetForegroundWindow(void *hWnd)
{
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return 0;
}

/* No icon handle is ever made (see SHGetFileInfo), so there is none to destroy. */
int DestroyIcon(void *hIcon)
{
	errno = ERROR_INVALID_CURSOR_HANDLE;
	return 0;
}

/* Returns int as the DllImport declares it; 0 is "no window found", with no error. */
int FindWindow(const char *className, const char *windowName)
{
	errno = 0;
	return 0;
}

/* ---- Mouse tracking (QuasaVex's NativeMouseTracker) ---- */

#define ERROR_INVALID_PARAMETER 87
#define TME_QUERY 0x40000000u

typedef struct {
	unsigned int cbSize;
	unsigned int dwFlags;
	void *hwndTrack;
	unsigned int dwHoverTime;
} TRACKMOUSEEVENT;

/*
 * A structure of the wrong size is refused, as Windows does. A query reports that no tracking
 * is in effect; a tracking request fails as for a window Windows cannot find.
 */
int TrackMouseEvent(TRACKMOUSEEVENT *tme)
{
	if (tme == NULL || tme->cbSize != sizeof(TRACKMOUSEEVENT)) {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	if (tme->dwFlags & TME_QUERY) {
		tme->dwFlags = 0;
		tme->hwndTrack = NULL;
		tme->dwHoverTime = 0;
		return 1;
	}
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return 0;
}
