/*
 * Tells MOV files from others by the text after the last dot in the name.
 */
using System;

namespace RALVIRIX.ME1.exif
{
    internal static class Common
    {
        /// <summary>
        /// 拡張子を判断してmovかを返す．
		/// true:mov
		/// false:jpg
        /// </summary>
        /// <returns></returns>
        public static bool isMovFile(string fileName)
        {
            bool ret = false;
            int idx = fileName.LastIndexOf(".");
            if (idx != -1)
            {
                // The comparison ignores case, so "a.MOV" is true, while "a" (no dot) and
                // "a.mov.jpg" are false.
                string type = fileName.Substring(idx + 1);
                if (type.Equals("mov", StringComparison.OrdinalIgnoreCase))
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
