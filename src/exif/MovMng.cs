namespace RALVIRIX.ME1.exif
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using RALVIRIX.ME1.src;

    /// <summary>
    /// MOVのメモ、ボイスメモ、サムネイル、GPS情報処理
    /// (moov の udta ボックスに JPEG と同じセグメント列を持つ)
    /// </summary>
    internal static class MovMng
    {
        /// <summary>
        /// Box types are compared as 4-byte values against DummySegment.Marker.
        /// </summary>
        private const int BOX_MDAT = 0x6D646174;
        private const int BOX_MOOV = 0x6D6F6F76;
        private const int BOX_UDTA = 0x75647461;

        /// <summary>
        /// 指定したファイルのメモ情報を取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>メモ情報(メモが無い場合 EntryNum 0)</returns>
        public static MemoData GetMemoData(string fileName)
        {
            return JpegMng.GetMemoData(fileName, ReadSegments(fileName));
        }

        /// <summary>
        /// 指定したファイルのサムネイルを取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="baseSize">ベースとする大きさ</param>
        /// <returns>サムネイル(失敗時 null)</returns>
        public static Bitmap GetThumbnail(string fileName, Size baseSize)
        {
            Bitmap ret = null;

            // The full-size image is disposed after scaling; only the scaled copy is returned.
            using (Image original = GetMovImage(fileName))
            {
                if (original != null)
                {
                    // ExifMng.AdjustImageSize picks the output size from baseSize and the original
                    // size.
                    ret = new Bitmap(original, ExifMng.AdjustImageSize(baseSize, original.Size));
                }
            }

            return ret;
        }

        /// <summary>
        /// 指定したファイルのサムネイルを元の大きさで取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>サムネイル(失敗時 null)</returns>
        public static Image GetMovImage(string fileName)
        {
            Image ret = null;
            Segment app1 = ReadSegments(fileName).Find(v => v.Marker == 0xFFE1);
            byte[] image = null;

            if (app1 != null && app1.GetData("FirstIfdImage", ref image) && image.Length > 0)
            {
                try
                {
                    // ImageConverter builds an Image from the raw bytes; bytes that do not form an
                    // image raise ArgumentException.
                    ret = (Image)new ImageConverter().ConvertFrom(image);
                }
                catch (ArgumentException)
                {
                    // 画像でないサムネイルは無いものとする
                }
            }

            return ret;
        }

        /// <summary>
        /// 指定したファイルのGPS情報を取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>GPS情報</returns>
        public static GpsInfo GetGpsInfo(string fileName)
        {
            // The file is read once, and its segments are reused for every tag; each text is null
            // when its tag is missing.
            List<Segment> segments = ReadSegments(fileName);
            GpsInfo info = new GpsInfo();

            // 静止画と同じく「方位:緯度方位:経度」
            info.placeInfo = GetText(segments, 1, 0x8825) + ":" + GetDegree(segments, 2)
                           + GetText(segments, 3, 0x8825) + ":" + GetDegree(segments, 4);
            info.gpsMapDatum = GetText(segments, 18, 0x8825);
            info.copyright = GetText(segments, 0x8298, 0);
            // Tag 0x9003 is read from the Exif IFD, the same value GetDateTimeOriginal returns.
            info.dateTime = GetText(segments, 0x9003, 0x8769);

            return info;
        }

        /// <summary>
        /// 撮影日時を取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>"yyyy:MM:dd HH:mm:ss"(無い場合 null)</returns>
        public static string GetDateTimeOriginal(string fileName)
        {
            return GetText(ReadSegments(fileName), 0x9003, 0x8769);
        }

        /// <summary>
        /// 指定したファイルのメモを印刷用に取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>[項目, メモ]のリスト(メモが無い場合 null)</returns>
        public static List<string[]> GetMemo(string fileName)
        {
            return GetMemoData(fileName).Memo;
        }

        /// <summary>
        /// 編集したメモを udta に保存する。udta、その子、moov のサイズも合わせる
        /// </summary>
        /// <param name="data">メモ情報</param>
        /// <param name="memo">[項目, メモ]のリスト</param>
        /// <returns>成功時true,失敗時false</returns>
        public static bool SaveMemo(MemoData data, List<string[]> memo)
        {
            return JpegMng.SaveFile(data.FullPath, fileData =>
            {
                int moovPos;
                // udtaPos is the start of the udta box header; parsing starts 4 bytes in, at its
                // type field.
                int udtaPos = FindUdta(fileData, out moovPos);
                int seekHead = udtaPos + 4;
                // Without udta the list is empty, so SetMemo returns false and the file is not
                // touched.
                List<Segment> segments = (udtaPos < 0) ? new List<Segment>() : JpegMng.ReadSegments(fileData, ref seekHead);
                if (!JpegMng.SetMemo(segments, data, memo))
                {
                    return null;
                }

                // 差分だけ moov、udta、その子のボックスサイズを変える
                byte[] newData = JpegMng.ReplaceData(fileData, segments, udtaPos, seekHead);
                // A memo that is 20 bytes longer gives diff 20, which is added to each of the
                // three size fields below.
                int diff = newData.Length - fileData.Length;
                AddBoxSize(newData, moovPos, diff);
                AddBoxSize(newData, udtaPos, diff);
                // udtaPos + 8 is the header of the first box nested inside udta.
                AddBoxSize(newData, udtaPos + 8, diff);
                return newData;
            });
        }

        /// <summary>
        /// ボイスメモを作業フォルダにウェーブファイルとして書き出す
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public static void CreateWaveFile(string fileName)
        {
            JpegMng.CreateWaveFile(ReadSegments(fileName));
        }

        /// <summary>
        /// ウェーブファイルを再生する
        /// </summary>
        public static bool PlaySound(string filePath, IntPtr hwnd)
        {
            return JpegMng.PlaySound(filePath, hwnd);
        }

        /// <summary>
        /// 再生を停止する
        /// </summary>
        public static void StopSound()
        {
            JpegMng.StopSound();
        }

        /// <summary>
        /// udta のセグメント列を読む(読めない場合は空)
        /// </summary>
        private static List<Segment> ReadSegments(string fileName)
        {
            return JpegMng.ReadSegments(fileName, fileData =>
            {
                int moovPos;
                int udtaPos = FindUdta(fileData, out moovPos);
                // udta のタイプの位置から読む(DummySegment が2つのボックスヘッダをまとめる)
                return (udtaPos < 0) ? -1 : udtaPos + 4;
            });
        }

        /// <summary>
        /// ボックスをたどり udta の位置を探す
        /// </summary>
        /// <param name="fileData">ファイルデータ</param>
        /// <param name="moovPos">moov の位置</param>
        /// <returns>udta の位置(無い場合 -1)</returns>
        private static int FindUdta(byte[] fileData, out int moovPos)
        {
            int seekHead = 0;
            moovPos = -1;

            // A box needs a full 8-byte header (size and type) before it can be read.
            while (seekHead + 8 <= fileData.Length)
            {
                int head = seekHead;
                // The box size is read big-endian at the box start, before SetDataMov moves
                // seekHead.
                int size = BitConverterEx.ToInt32(new byte[] { fileData[head], fileData[head + 1], fileData[head + 2], fileData[head + 3] }, 0, false);
                DummySegment box = new DummySegment();
                box.SetDataMov(fileData, ref seekHead);

                switch (box.Marker)
                {
                    case BOX_UDTA:
                        // udta counts only after a moov has been seen; a udta found before any
                        // moov gives -1.
                        return (moovPos < 0) ? -1 : head;
                    case BOX_MOOV:
                        moovPos = head;
                        break;
                    case BOX_MDAT:
                        // メディアデータは読み飛ばす
                        seekHead = head + size;
                        // Advances by the size read from the mdat header.
                        break;
                }

                // 一覧に無いボックスは自身のサイズで読み飛ばす
                if (seekHead <= head)
                {
                    // A size below 8 could not move past the header, so the walk stops here
                    // instead of looping.
                    if (size < 8)
                    {
                        break;
                    }
                    // A box at offset 32 with size 24 moves the walk to offset 56.
                    seekHead = head + size;
                }
            }

            return -1;
        }

        /// <summary>
        /// ボックスのサイズ(ビッグエンディアン4バイト)に加える
        /// </summary>
        private static void AddBoxSize(byte[] data, int pos, int diff)
        {
            // Rewrites the 4-byte big-endian size in place; a size of 1000 with diff -12 becomes
            // 988.
            int size = BitConverterEx.ToInt32(new byte[] { data[pos], data[pos + 1], data[pos + 2], data[pos + 3] }, 0, false);
            BitConverterEx.GetBytesInt32(size + diff, false).CopyTo(data, pos);
        }

        /// <summary>
        /// Exifの文字列を取得する(無い場合 null)
        /// </summary>
        private static string GetText(List<Segment> segments, int tag, int ifdTag)
        {
            byte[] value = JpegMng.GetExifValue(segments, tag, ifdTag);
            // NUL characters at either end of the ASCII value are trimmed.
            return (value == null) ? null : Encoding.ASCII.GetString(value).Trim('\0');
        }

        /// <summary>
        /// GPSの度分秒を静止画と同じ書式で取得する(無い場合 null)
        /// </summary>
        private static string GetDegree(List<Segment> segments, int tag)
        {
            byte[] value = JpegMng.GetExifValue(segments, tag, 0x8825);
            Segment app1 = segments.Find(v => v.Marker == 0xFFE1);
            byte[] header = null;
            // Needs three rationals of 24 bytes in all, each stored as a numerator and denominator
            // pair of uints.
            if (value == null || value.Length < 24 || !app1.GetData("TiffHeader", ref header))
            {
                return null;
            }

            bool isLittleEndian = (header[0] == 0x49);
            uint[] unit = new uint[6];
            for (int i = 0; i < 6; i++)
            {
                // Each uint is read in the byte order given by the TIFF header.
                unit[i] = BitConverterEx.ToUInt32(new byte[] { value[i * 4], value[i * 4 + 1], value[i * 4 + 2], value[i * 4 + 3] }, 0, isLittleEndian);
            }

            // 度・分・秒とも小数まで
            double degrees = (double)unit[0] / unit[1];
            // Values 35/1, 40/1 and 1234/100 give 35°40' 12.34" followed by a space; ToString uses
            // the current culture's decimal separator.
            double minutes = (double)unit[2] / unit[3];
            double seconds = (double)unit[4] / unit[5];

            return new StringBuilder().Append(degrees.ToString()).Append("°").Append(minutes.ToString()).Append("' ").Append(seconds.ToString()).Append("\" ").ToString();
        }
    }
}
