/*
 * Stand-in for shell32.dll (Windows), for running under Mono on Linux.
 * Holds only SHGetFileInfo. There is no Windows shell and no system icon list here, so an icon request
 * (SHGFI_ICON) gets a blank, transparent placeholder icon for any file name: 16x16 with SHGFI_SMALLICON,
 * else 32x32, iIcon 0 and a non-zero return, as Windows gives on success. Mono's Icon.FromHandle takes
 * a libgdiplus bitmap as an icon handle, so the icon is made through libgdiplus, which Mono has already
 * loaded; DestroyIcon (user32.c) frees it. Without SHGFI_ICON nothing is filled in and 0 is returned.
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stddef.h>
#include <stdlib.h>

#define SHGFI_ICON 0x100
#define SHGFI_SMALLICON 0x1
#define PixelFormat32bppARGB 0x26200A

/* SHFILEINFO as the DllImport marshals it: ANSI, 260 and 80 bytes of text. */
typedef struct {
	void *hIcon;
	int iIcon;
	unsigned int dwAttributes;
	char szDisplayName[260];
	char szTypeName[80];
} SHFILEINFO;

typedef int (*CreateBitmapFromScan0)(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
typedef int (*DisposeImage)(void *image);

/* The icons SHGetFileInfo made and DestroyIcon has not freed yet. */
typedef struct MadeIcon {
	void *handle;
	struct MadeIcon *next;
} MadeIcon;

static MadeIcon *madeIcons;
static pthread_mutex_t madeIconsLock = PTHREAD_MUTEX_INITIALIZER;

static void *gdiplus;

static void *gdiplusFunction(const char *name)
{
	if (gdiplus == NULL)
		gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
	return gdiplus == NULL ? NULL : dlsym(gdiplus, name);
}

static void *makeBlankIcon(int size)
{
	CreateBitmapFromScan0 create = (CreateBitmapFromScan0)gdiplusFunction("GdipCreateBitmapFromScan0");
	void *bitmap = NULL;
	MadeIcon *made;
	/* With no pixels handed in, libgdiplus makes an alpha bitmap all zero: transparent. */
	if (create == NULL || create(size, size, 0, PixelFormat32bppARGB, NULL, &bitmap) != 0)
		return NULL;
	made = malloc(sizeof(MadeIcon));
	made->handle = bitmap;
	pthread_mutex_lock(&madeIconsLock);
	made->next = madeIcons;
	madeIcons = made;
	pthread_mutex_unlock(&madeIconsLock);
	return bitmap;
}

/* Frees an icon makeBlankIcon made and returns 1; returns 0 for any other handle. */
int DestroyMadeIcon(void *hIcon)
{
	MadeIcon **link, *found = NULL;
	pthread_mutex_lock(&madeIconsLock);
	for (link = &madeIcons; *link != NULL; link = &(*link)->next) {
		if ((*link)->handle == hIcon) {
			found = *link;
			*link = found->next;
			break;
		}
	}
	pthread_mutex_unlock(&madeIconsLock);
	if (found == NULL)
		return 0;
	((DisposeImage)gdiplusFunction("GdipDisposeImage"))(hIcon);
	free(found);
	return 1;
}

void *SHGetFileInfo(const char *path, unsigned int fileAttributes, SHFILEINFO *fileInfo, unsigned int fileInfoSize, unsigned int flags)
{
	if (fileInfo != NULL && (flags & SHGFI_ICON)) {
		fileInfo->hIcon = makeBlankIcon((flags & SHGFI_SMALLICON) ? 16 : 32);
		fileInfo->iIcon = 0;
		return fileInfo->hIcon == NULL ? NULL : (void *)1;
	}
	return NULL;
}
