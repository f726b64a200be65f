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

int DestroyMadeIcon(void *hIcon);

/* Only SHGetFileInfo (shell32.c) makes icon handles; any other handle is not an icon. */
int DestroyIcon(void *hIcon)
{
	if (DestroyMadeIcon(hIcon))
		return 1;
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

/* ---- Registered window messages (the tray program's quit message, BalloonShell.RegisterQuitMessage) ---- */

#include <strings.h>
#include <string.h>
#include <stdlib.h>

#define ERROR_NOT_ENOUGH_MEMORY 8
#define FIRST_REGISTERED_MESSAGE 0xC000u
#define LAST_REGISTERED_MESSAGE 0xFFFFu

static char *registered_messages[LAST_REGISTERED_MESSAGE - FIRST_REGISTERED_MESSAGE + 1];
static unsigned int registered_count;

/*
 * As Windows: the same name (case ignored) always gives the same number in 0xC000-0xFFFF, a new name
 * the next free one; 0 when none is left. The table is this process's only: there are no Win32
 * windows here, so no other process can send the message anyway.
 */
unsigned int RegisterWindowMessage(const char *name)
{
	unsigned int i;
	if (name == NULL || *name == '\0') {
		errno = ERROR_INVALID_PARAMETER;
		return 0;
	}
	for (i = 0; i < registered_count; i++)
		if (strcasecmp(registered_messages[i], name) == 0)
			return FIRST_REGISTERED_MESSAGE + i;
	if (registered_count > LAST_REGISTERED_MESSAGE - FIRST_REGISTERED_MESSAGE
	    || (registered_messages[registered_count] = strdup(name)) == NULL) {
		errno = ERROR_NOT_ENOUGH_MEMORY;
		return 0;
	}
	return FIRST_REGISTERED_MESSAGE + registered_count++;
}

/* ---- QuasaVex bars (NativeMethods.NativeMethods): windows, captions and keys ---- */

/* No Win32 window exists here: these fail as Windows does for a window it cannot find, and nothing changes. */
int AnimateWindow(void *hWnd, int time, int flags)
{
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return 0;
}

int SetWindowPos(void *hWnd, void *hWndInsertAfter, int x, int y, int cx, int cy, unsigned int flags)
{
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return 0;
}

int PostMessage(void *hWnd, unsigned int msg, void *wParam, void *lParam)
{
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return 0;
}

void *SendMessage(void *hWnd, unsigned int msg, void *wParam, void *lParam)
{
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return NULL;
}

int GetClassName(void *hWnd, char *className, int maxCount)
{
	if (className != NULL && maxCount > 0)
		className[0] = '\0';
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return 0;
}

int DrawCaption(void *hWnd, void *hdc, void *rect, unsigned int flags)
{
	errno = ERROR_INVALID_WINDOW_HANDLE;
	return 0;
}

/* No keyboard is reachable from here, so there is no key state to copy. */
int GetKeyboardState(unsigned char *state)
{
	errno = ERROR_INVALID_PARAMETER;
	return 0;
}

#define MAPVK_VK_TO_CHAR 2

/*
 * MAPVK_VK_TO_CHAR as Windows maps the keys of a US keyboard: letters give their capital, digits and
 * the number pad their digit, and a key with no character gives 0. Other map types give 0.
 */
unsigned int MapVirtualKey(unsigned int code, unsigned int mapType)
{
	if (mapType != MAPVK_VK_TO_CHAR)
		return 0;
	if ((code >= 'A' && code <= 'Z') || (code >= '0' && code <= '9') || code == ' ')
		return code;
	if (code >= 0x60 && code <= 0x69)
		return '0' + (code - 0x60);
	switch (code) {
	case 0x08: return 0x08; /* Backspace */
	case 0x09: return 0x09; /* Tab */
	case 0x0D: return 0x0D; /* Enter */
	case 0x1B: return 0x1B; /* Escape */
	case 0x6A: return '*';
	case 0x6B: return '+';
	case 0x6D: return '-';
	case 0x6E: return '.';
	case 0x6F: return '/';
	}
	return 0;
}
