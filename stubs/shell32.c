/*
 * Stand-in for Windows' shell32.dll, for running ME1 under Mono on Linux (not the real shell).
 * SHGetFileInfo answers a small folder icon for a path that exists: a 16x16 GDI+ bitmap made
 * into an HICON by libgdiplus, which Icon.FromHandle accepts. It returns 0 and no icon for a
 * path that does not exist.
 */
#include <stddef.h>
#include <sys/stat.h>

extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
extern int GdipBitmapSetPixel(void *bitmap, int x, int y, unsigned int argb);
extern int GdipCreateHICONFromBitmap(void *bitmap, void **icon);
extern int GdipDisposeImage(void *image);

#define PIXEL_FORMAT_32BPP_ARGB 0x26200A

/* SHFILEINFO starts with hIcon; nothing else is filled. */
typedef struct { void *hIcon; } SHFILEINFO;

void *SHGetFileInfo(const char *path, unsigned int attributes, SHFILEINFO *info, unsigned int size, unsigned int flags)
{
	struct stat st;
	void *bitmap = NULL;
	int x, y;

	info->hIcon = NULL;
	if (path == NULL || stat(path, &st) != 0 || GdipCreateBitmapFromScan0(16, 16, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap) != 0)
		return NULL;

	/* a folder: tab on the upper left, body below, brown outline */
	for (y = 0; y < 16; y++)
		for (x = 0; x < 16; x++) {
			int tab = (y >= 2 && y <= 3 && x >= 1 && x <= 6);
			int body = (y >= 4 && y <= 13 && x >= 1 && x <= 14);
			int edge = body && (y == 4 || y == 13 || x == 1 || x == 14);
			unsigned int argb = 0x00000000;
			if (tab || edge)
				argb = 0xFF9C6B1E;
			else if (body)
				argb = 0xFFF5D76E;
			GdipBitmapSetPixel(bitmap, x, y, argb);
		}

	GdipCreateHICONFromBitmap(bitmap, &info->hIcon);
	GdipDisposeImage(bitmap);
	return (void *)1;
}
