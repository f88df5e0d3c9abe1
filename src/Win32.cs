using System;
using System.Runtime.InteropServices;

namespace RALVIRIX.ME1.src
{
    /// <summary>
    /// Declares shell32's SHGetFileInfo. With SHGFI_ICON and SHGFI_SMALLICON it fills hIcon in the
    /// SHFILEINFO passed by ref; cbSizeFileInfo must be that structure's marshalled size. That icon
    /// is released with user32's DestroyIcon.
    /// </summary>
    class Win32
    {
        public const uint SHGFI_ICON = 0x000000100; //get icon
        public const uint SHGFI_LARGEICON = 0x000000000; //get large icon
        public const uint SHGFI_SMALLICON = 0x000000001; //get small icon

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath,
                                                  uint dwFileAttributes,
                                                  ref SHFILEINFO psfi,
                                                  uint cbSizeFileInfo,
                                                  uint uFlags);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }
}
