/*
 * Stand-in for Windows' user32.dll, for running ME1 under Mono on Linux. DestroyIcon releases an
 * HICON made by the shell32 stand-in: under libgdiplus an HICON is a GDI+ image.
 */
#include <stddef.h>

extern int GdipDisposeImage(void *image);

int DestroyIcon(void *icon)
{
	return icon != NULL && GdipDisposeImage(icon) == 0;
}
