/*
 * Stand-in for shell32.dll (Windows), for running under Mono on Linux.
 * Holds only SHGetFileInfo. There is no Windows shell and no system icon list here, so it
 * answers as Windows does when it finds no icon: a null icon handle and a return of 0.
 */
#include <stddef.h>

#define SHGFI_ICON 0x100

/* SHFILEINFO as the DllImport marshals it: ANSI, 260 and 80 bytes of text. */
typedef struct {
	void *hIcon;
	int iIcon;
	unsigned int dwAttributes;
	char szDisplayName[260];
	char szTypeName[80];
} SHFILEINFO;

void *SHGetFileInfo(const char *path, unsigned int fileAttributes, SHFILEINFO *fileInfo, unsigned int fileInfoSize, unsigned int flags)
{
	if (fileInfo != NULL && (flags & SHGFI_ICON)) {
		fileInfo->hIcon = NULL;
		fileInfo->iIcon = 0;
	}
	return NULL;
}
