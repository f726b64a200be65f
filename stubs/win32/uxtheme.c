/*
 * Stand-in for uxtheme.dll (Windows), for running under Mono on Linux.
 * Holds only the visual-styles functions QuasaVex's ThemeRenderer calls. Mono's WinForms has
 * no visual themes, so this answers as Windows does with themes turned off: no theme is
 * active, no theme can be opened (NULL), and every call on a theme handle fails with E_HANDLE,
 * as no handle is ever valid. Nothing is drawn. Strings arrive as UTF-16 (CharSet.Unicode).
 */
#include <stddef.h>

#define E_HANDLE ((int)0x80070006)

typedef unsigned short WCHAR;

int IsThemeActive(void)
{
	return 0;
}

void *OpenThemeData(void *hwnd, const WCHAR *classList)
{
	return NULL;
}

int CloseThemeData(void *theme)
{
	return E_HANDLE;
}

int DrawThemeBackground(void *theme, void *hdc, int part, int state, const void *rect, const void *clipRect)
{
	return E_HANDLE;
}

int DrawThemeText(void *theme, void *hdc, int part, int state, const WCHAR *text, int length, unsigned int flags, unsigned int flags2, const void *rect)
{
	return E_HANDLE;
}

int DrawThemeTextEx(void *theme, void *hdc, int part, int state, const WCHAR *text, int length, unsigned int flags, void *rect, const void *options)
{
	return E_HANDLE;
}

int GetThemeBackgroundRegion(void *theme, void *hdc, int part, int state, const void *rect, void **region)
{
	if (region != NULL)
		*region = NULL;
	return E_HANDLE;
}
