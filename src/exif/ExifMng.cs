namespace RALVIRIX.ME1.exif
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Reflection;

    /// <summary>
    /// EXIF取得処理
    /// </summary>
    internal static class ExifMng
    {
        /// <summary>
        /// 指定したファイルのサムネイルを取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="baseSize">ベースとする大きさ</param>
        /// <returns>指定したファイルのサムネイル（失敗時 null )</returns>
        public static Bitmap GetThumbnail(string fileName, Size baseSize)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            Bitmap ret = null;

            // The tag's value holds encoded image bytes, which ImageConverter decodes from the
            // byte array.
            PropertyItem item = GetPropertyItem(fileName, 0x501B);
            if (item != null)
            {
                ImageConverter converter = new ImageConverter();
                // The decoded image is disposed at once; the returned Bitmap is a new image drawn
                // at the adjusted size, so it stays usable afterwards.
                using (Image original = (Image)converter.ConvertFrom(item.Value))
                {
                    ret = new Bitmap(original, AdjustImageSize(baseSize, original.Size));
                }
            }

            return ret;
        }

        /// <summary>
        /// 指定したファイルの変更日と編集メーカ情報を現在のその２つの情報に上書きする
        /// </summary>
        /// <param name="fileName">ファイルのパス</param>
        public static void SetModifyDataAndSoftware(string fileName)
        {   // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            // The Bitmap is read from a temporary copy, so the original path is not held open and
            // Save can overwrite it.
            string tmpFile = Path.GetTempFileName();

            File.Copy(fileName, tmpFile, true);

            using (FileStream tmp = new FileStream(tmpFile, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    // A Bitmap made by FromStream needs its stream open for its whole life, so its
                    // using block sits inside the stream's.
                    using (Bitmap bm = (Bitmap)Bitmap.FromStream(tmp))
                    {

                        // Files with no property items are left untouched, since there is no item
                        // to reuse as a carrier.
                        if (0 < bm.PropertyItems.Length)
                        {
                            // An existing PropertyItem is reused as a carrier because the class
                            // offers no public constructor; Id, Type, Value and Len are all
                            // overwritten before each SetPropertyItem.
                            PropertyItem item = bm.PropertyItems[0];
                            // The editor text is the assembly name followed by " version" and the
                            // version number.
                            string editor = Assembly.GetExecutingAssembly().GetName().Name + " version" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
                            string datetime = System.DateTime.Now.ToString("yyyy:MM:dd HH:mm:ss");

                            item.Id = 0x131;
                            // Type 2 is set once and carries over to the second tag, which is also
                            // written as ASCII.
                            item.Type = 2;                                             // ASCII
                            item.Value = Encoding.Default.GetBytes(editor + '\0');     // ヌルターミネーターが必要だった
                            // Len must follow Value, because the two strings differ in length and
                            // both include their terminator.
                            item.Len = item.Value.Length;
                            bm.SetPropertyItem(item);

                            // The second tag receives the current time in the same colon-separated
                            // layout that GetDateTimeOriginal parses.
                            item.Id = 0x132;
                            item.Value = Encoding.Default.GetBytes(datetime + '\0');   // ヌルターミネーターが必要だった
                            item.Len = item.Value.Length;
                            bm.SetPropertyItem(item);

                            // The file is always saved as JPEG to the original path, whatever the
                            // source format was.
                            bm.Save(fileName, ImageFormat.Jpeg);                       // Bitmap から保存しないと エラで保存される
                        }
                    }
                }
                catch (ArgumentException)
                {
                    // 拡張子がおかしいものが来たら無視します
                }
            }

            // The temporary copy is deleted only after the using block has closed the stream on
            // it.
            File.Delete(tmpFile);
        }

        /// <summary>
        /// GPS緯度の方位を取得
        /// </summary>
        /// <param name="fileName">画像ファイル名</param>
        /// <returns>緯度の方位</returns>
        public static string GetGPSLatitudeRef(string fileName)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            string ret = string.Empty;

            // Tag 1 is read as ASCII text with NULs trimmed from both ends; a missing tag leaves
            // the empty string.
            PropertyItem item = GetPropertyItem(fileName, 1);
            if (item != null)
            {
                ret = Encoding.ASCII.GetString(item.Value);
                ret = ret.Trim('\0');
            }

            return ret;
        }

        /// <summary>
        /// GPS緯度を取得
        /// </summary>
        /// <param name="fileName">画像ファイル名</param>
        /// <returns>緯度</returns>
        public static string GetGPSLatitude(string fileName)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            // Unlike the reference getters, this returns null when the tag is missing.
            string ret = null;

            PropertyItem item = GetPropertyItem(fileName, 2);
            if (item != null)
            {
                StringBuilder sb = new StringBuilder();

                // Each part is divided as a double, so fractions of degrees, minutes and seconds
                // are kept. A zero denominator gives infinity or NaN.
                double degrees = (double)BitConverter.ToUInt32(item.Value, 0) / BitConverter.ToUInt32(item.Value, 4);
                double minutes = (double)BitConverter.ToUInt32(item.Value, 8) / BitConverter.ToUInt32(item.Value, 12);
                double seconds = (double)BitConverter.ToUInt32(item.Value, 16) / BitConverter.ToUInt32(item.Value, 20);

                // Parts are formatted with the current culture, so 35/1, 30/1 and 1530/100 give
                // 35°30' 15.3" when the decimal separator is a point.
                ret = sb.Append(degrees.ToString()).Append("°").Append(minutes.ToString()).Append("' ").Append(seconds.ToString()).Append("\" ").ToString();
            }

            return ret;
        }

        /// <summary>
        /// GPS経度の方位を取得
        /// </summary>
        /// <param name="fileName">画像ファイル名</param>
        /// <returns>経度の方位</returns>
        public static string GetGPSLongitudeRef(string fileName)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            string ret = string.Empty;

            // Read like the latitude reference, but from tag 3.
            PropertyItem item = GetPropertyItem(fileName, 3);
            if (item != null)
            {
                ret = Encoding.ASCII.GetString(item.Value);
                ret = ret.Trim('\0');
            }

            return ret;
        }

        /// <summary>
        /// GPS経度を取得
        /// </summary>
        /// <param name="fileName">画像ファイル名</param>
        /// <returns>経度</returns>
        public static string GetGPSLongitude(string fileName)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            string ret = null;

            PropertyItem item = GetPropertyItem(fileName, 4);
            if (item != null)
            {
                StringBuilder sb = new StringBuilder();

                // The value has three rationals of two UInt32 each, 24 bytes read in the platform
                // byte order. As with latitude, every part keeps its fraction.
                double degrees = (double)BitConverter.ToUInt32(item.Value, 0) / BitConverter.ToUInt32(item.Value, 4);
                double minutes = (double)BitConverter.ToUInt32(item.Value, 8) / BitConverter.ToUInt32(item.Value, 12);
                double seconds = (double)BitConverter.ToUInt32(item.Value, 16) / BitConverter.ToUInt32(item.Value, 20);

                // The text has the same layout as GetGPSLatitude: degrees with a degree sign, then
                // minutes and seconds with their marks.
                ret = sb.Append(degrees.ToString()).Append("°").Append(minutes.ToString()).Append("' ").Append(seconds.ToString()).Append("\" ").ToString();
            }

            return ret;
        }

        /// <summary>
        /// 元のイメージの生成日付、時刻を取得
        /// </summary>
        /// <param name="fileName">画像ファイル名</param>
        /// <returns>元のイメージの生成日付、時刻</returns>
        public static DateTime GetDateTimeOriginal(string fileName)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            // The default DateTime is returned when the tag is missing, is not of ASCII type 2, or
            // holds text that neither parse accepts.
            DateTime ret = new DateTime();

            PropertyItem item = GetPropertyItem(fileName, 0x9003);
            if (item != null && item.Type == 2)
            {
                string dateTimeOriginal = Encoding.ASCII.GetString(item.Value);
                dateTimeOriginal = dateTimeOriginal.Trim('\0');

                try
                {
                    // A null provider makes ParseExact use the current culture; the format needs
                    // two-digit fields and a four-digit year.
                    ret = DateTime.ParseExact(dateTimeOriginal, "yyyy:MM:dd HH:mm:ss", null);
                }
                catch(FormatException)
                {
                    // In the fallback, "2020:1:2 3:4:5" splits into six fields, which lets
                    // single-digit parts through. Fields that are blank or out of range, as a
                    // camera with an unset clock writes them, leave the minimum value.
                    string[] split = dateTimeOriginal.Split(':', ' ');

                    // At least six fields are needed, and any beyond the sixth are ignored.
                    if (5 < split.Length)
                    {
                        try
                        {
                            ret = new DateTime(int.Parse(split[0]),    int.Parse(split[1]),
                                               int.Parse(split[2]),    int.Parse(split[3]),
                                               int.Parse(split[4]),    int.Parse(split[5]));
                        }
                        catch (FormatException)
                        {
                            // 日時でない値は無視します
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            // 日時でない値は無視します
                        }
                    }
                }

            }

            return ret;
        }

        /// <summary>
        /// 著作権表示情報を取得
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>著作権表示情報</returns>
        public static string GetCopyright(string fileName)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            string ret = string.Empty;

            // Only NULs at the ends are trimmed, so any NUL between two strings in the value stays
            // in the result.
            PropertyItem item = GetPropertyItem(fileName, 0x8298);
            if (item != null)
            {
                ret = Encoding.ASCII.GetString(item.Value);
                ret = ret.Trim('\0');
            }

            return ret;
        }

        /// <summary>
        /// 測地系を取得
        /// </summary>
        /// <param name="fileName">画像ファイル名</param>
        /// <returns>測地系</returns>
        public static string GetGPSMapDatum(string fileName)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            string ret = string.Empty;

            // The map datum comes from tag 18 and is trimmed the same way; a missing tag gives the
            // empty string.
            PropertyItem item = GetPropertyItem(fileName, 18);
            if (item != null)
            {
                ret = Encoding.ASCII.GetString(item.Value);
                ret = ret.Trim('\0');
            }

            return ret;
        }

        /// <summary>
        /// Exif情報項目を取得(PropertyItemは参照専用に使用する)
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="exifTag">Exif情報の項目番号</param>
        /// <returns>Exif情報項目(失敗時 null)</returns>
        private static PropertyItem GetPropertyItem(string fileName, int exifTag)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            PropertyItem ret = null;

            Image image = null;

            try
            {
                image = Image.FromFile(fileName);       // ストリームからではExif情報が取れない環境がある

                // The position in PropertyIdList is used as an index into PropertyItems, which
                // relies on both listing the properties in the same order.
                int[] ids = image.PropertyIdList;
                int exifIndex = Array.IndexOf<int>(ids, exifTag);
                if (-1 < exifIndex)                 // 指定したEXIF情報がある
                {
                    // The item is taken while the image is still open; finally disposes the image
                    // on every path, including after a caught exception.
                    ret = image.PropertyItems[exifIndex];
                }
            }
            catch (ArgumentException)
            {
                // 拡張子がおかしいものが来たら無視します
            }
            catch (IOException)
            {
                // ダイアログが表示されていたら無視します
            }
            catch (OutOfMemoryException)
            {
                // 画像として読めないファイルは無視します
            }
            finally
            {
                if(null != image)
                {
                    image.Dispose();
                }
            }

            return ret;
        }

        /// <summary>
        /// 画像サイズの調整
        /// </summary>
        /// <param name="baseSize">ベースとする大きさ</param>
        /// <param name="imageSize">調整する大きさ</param>
        /// <returns>調整後の大きさ</returns>
        internal static Size AdjustImageSize(Size baseSize, Size imageSize)
        {
            // Both sides are scaled by the smaller of the two ratios, so the result fits inside
            // baseSize and keeps its shape: base 100x100 and image 160x120 give ratios 0.625 and
            // 0.833, hence 100x75.
            Size ret = new Size();
            float perWidth = (float)baseSize.Width / imageSize.Width;
            float perHeight = (float)baseSize.Height / imageSize.Height;

            if (perWidth < perHeight)
            {
                // The cast to int truncates, so a side can come out one pixel short of the base.
                ret.Width = (int)(perWidth * imageSize.Width);
                ret.Height = (int)(perWidth * imageSize.Height);
            }
            else
            {
                // Equal ratios take this branch, which gives the same size the other branch would.
                ret.Width = (int)(perHeight * imageSize.Width);
                ret.Height = (int)(perHeight * imageSize.Height);
            }

            return ret;
        }
    }
}
