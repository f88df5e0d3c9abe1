/*
 * Reads and writes memos, voice memos and Exif values kept in JPEG marker segments; MovMng reuses
 * it by supplying a different start position. ReadSegments splits the raw bytes into Segment
 * objects. GetMemoData, SetMemo, GetExifValue and CreateWaveFile then work on that list, finding
 * the memo APP5 segment and the APP1 segment by their markers. Saving reads the whole file,
 * rebuilds the parsed byte range from the segments with ReplaceData, and overwrites the file in
 * place through SaveFile. Playback goes through MCI under one fixed alias, so only one sound is
 * open at a time.
 */
namespace RALVIRIX.ME1.exif
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using RALVIRIX.ME1.Properties;
    using RALVIRIX.ME1.src;

    /// <summary>
    /// JPEGのメモ、ボイスメモ処理
    /// </summary>
    internal static class JpegMng
    {
        /// <summary>APP5の文字コードのキー(APP5Segment.Key.CharCode)</summary>
        private const int CHAR_CODE_KEY = 9;

        /// <summary>MCIで開いたボイスメモの別名</summary>
        private const string SOUND_ALIAS = "ME1Voice";

        /// <summary>
        /// MCI command interface in winmm; a return value of 0 means success, which PlaySound
        /// relies on.
        /// </summary>
        [DllImport("winmm.dll")]
        private static extern int mciSendString(string command, StringBuilder returnString, int returnLength, IntPtr hwndCallback);

        /// <summary>
        /// 指定したファイルのメモ情報を取得する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>メモ情報(メモが無い場合 EntryNum 0)</returns>
        public static MemoData GetMemoData(string fileName)
        {
            // Start position 0: for a JPEG, the segment list begins at the first byte of the file.
            return GetMemoData(fileName, ReadSegments(fileName, v => 0));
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
        /// 編集したメモをファイルに保存する
        /// </summary>
        /// <param name="data">メモ情報</param>
        /// <param name="memo">[項目, メモ]のリスト</param>
        /// <returns>成功時true,失敗時false</returns>
        public static bool SaveMemo(MemoData data, List<string[]> memo)
        {
            // The file is rewritten only when the lambda returns data; if there is no memo
            // segment, the lambda returns null and the file is left unchanged.
            return SaveFile(data.FullPath, fileData =>
            {
                int seekHead = 0;
                // After parsing, seekHead points just past the last segment read, so only bytes
                // 0..seekHead are replaced and any bytes after the image end are kept.
                List<Segment> segments = ReadSegments(fileData, ref seekHead);
                return SetMemo(segments, data, memo) ? ReplaceData(fileData, segments, 0, seekHead) : null;
            });
        }

        /// <summary>
        /// ボイスメモを作業フォルダにウェーブファイルとして書き出す
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public static void CreateWaveFile(string fileName)
        {
            CreateWaveFile(ReadSegments(fileName, v => 0));
        }

        /// <summary>
        /// ウェーブファイルを再生する(終了時 hwnd に MM_MCINOTIFY を通知)
        /// </summary>
        /// <param name="filePath">ウェーブファイル</param>
        /// <param name="hwnd">通知先ウィンドウ</param>
        /// <returns>成功時true,失敗時false</returns>
        public static bool PlaySound(string filePath, IntPtr hwnd)
        {
            // Closing first frees the alias, because MCI refuses to open a second device under an
            // alias that is already in use.
            StopSound();
            // The path is quoted to allow spaces. The && skips play when open fails, and the
            // notify flag makes MCI post a message to hwnd when playback ends.
            return mciSendString("open \"" + filePath + "\" type waveaudio alias " + SOUND_ALIAS, null, 0, IntPtr.Zero) == 0
                && mciSendString("play " + SOUND_ALIAS + " notify", null, 0, hwnd) == 0;
        }

        /// <summary>
        /// 再生を停止する
        /// </summary>
        public static void StopSound()
        {
            mciSendString("stop " + SOUND_ALIAS, null, 0, IntPtr.Zero);
            mciSendString("close " + SOUND_ALIAS, null, 0, IntPtr.Zero);
        }

        /// <summary>
        /// ファイルを読み込みセグメントに分ける(読めない場合は空)
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="getStart">ファイルデータからセグメント列の位置を返す(無い場合 -1)</param>
        internal static List<Segment> ReadSegments(string fileName, Func<byte[], int> getStart)
        {
            try
            {
                byte[] fileData = File.ReadAllBytes(fileName);
                int seekHead = getStart(fileData);
                // A negative start from getStart means there is no segment sequence, which also
                // gives an empty list.
                return (seekHead < 0) ? new List<Segment>() : ReadSegments(fileData, ref seekHead);
            }
            catch (IOException)
            {
                // Read errors give an empty list, so callers treat the file as having no memo and
                // no Exif data.
                return new List<Segment>();
            }
            catch (UnauthorizedAccessException)
            {
                return new List<Segment>();
            }
        }

        /// <summary>
        /// seekHead から画像終了(FFD9)またはデータ末尾までをセグメントに分ける
        /// </summary>
        /// <param name="fileData">ファイルデータ</param>
        /// <param name="seekHead">読込み開始位置(読込み後は次の位置)</param>
        /// <returns>セグメントの一覧</returns>
        internal static List<Segment> ReadSegments(byte[] fileData, ref int seekHead)
        {
            List<Segment> segments = new List<Segment>();
            SegmentFactory factory = new SegmentFactory();

            try
            {
                // A marker needs two bytes; a single trailing byte is ignored.
                while (seekHead + 2 <= fileData.Length)
                {
                    int head = seekHead;
                    // The two marker bytes are read big-endian and given to the factory, which
                    // creates the Segment for that marker.
                    Segment segment = factory.Create(BitConverterEx.ToUInt16(new byte[] { fileData[seekHead], fileData[seekHead + 1] }, 0, false));
                    // SetData moves seekHead past this segment.
                    segment.SetData(fileData, ref seekHead);
                    segments.Add(segment);

                    // 画像終了、または進まない場合は終わり
                    if (segment.Marker == 0xFFD9 || seekHead <= head)
                    {
                        break;
                    }
                }
            }
            catch (ArgumentException)
            {
                // 壊れたセグメント以降は読まない
            }

            // Segments read before a failure are kept, so a damaged tail still leaves the earlier
            // segments usable.
            return segments;
        }

        /// <summary>
        /// セグメントからメモ情報を作る
        /// </summary>
        internal static MemoData GetMemoData(string fileName, List<Segment> segments)
        {
            MemoData data = new MemoData();
            data.FullPath = fileName;
            // GPS info counts as present when the 0th IFD holds tag 0x8825, the GPS IFD pointer.
            data.HasGpsInfo = (GetExifValue(segments, 0x8825, 0) != null);

            Segment memoSeg = GetMemoSegment(segments);
            if (memoSeg != null)
            {
                byte[] charCode = null;
                byte[] flags = new byte[0];
                memoSeg.GetData("CharCode", ref charCode);
                // If the segment lacks these entries, charCode stays null and flags stays empty.
                memoSeg.GetData("RDataText", ref flags);

                data.Memo = memoSeg.GetMemoData();
                data.EntryNum = data.Memo.Count;
                data.Encode = Encode.GetEncode(charCode);
                data.SoundInfo = new List<bool>();
                for (int i = 0; i < data.EntryNum; i++)
                {
                    // Each entry has a two-byte flag and has a voice memo when either byte is
                    // non-zero; flags {0,0,0,1} give entry 0 false and entry 1 true, and entries
                    // beyond the flags are false.
                    data.SoundInfo.Add(i * 2 + 1 < flags.Length && (flags[i * 2] != 0 || flags[i * 2 + 1] != 0));
                }
            }

            return data;
        }

        /// <summary>
        /// メモセグメントに編集したメモを設定する
        /// </summary>
        /// <returns>メモセグメントが有る場合true</returns>
        internal static bool SetMemo(List<Segment> segments, MemoData data, List<string[]> memo)
        {
            Segment memoSeg = GetMemoSegment(segments);
            if (memoSeg == null)
            {
                return false;
            }

            // The encoding is written back only when GetCharCode returns bytes; an empty result
            // leaves the segment's stored character code as it is.
            byte[] charCode = Encode.GetCharCode(data.Encode);
            if (charCode.Length > 0)
            {
                memoSeg.SetData(CHAR_CODE_KEY, charCode);
            }

            // The return value is whatever the segment's SetData reports.
            return memoSeg.SetData(memo);
        }

        /// <summary>
        /// ボイスメモのセグメントからウェーブファイルを書き出す
        /// </summary>
        internal static void CreateWaveFile(List<Segment> segments)
        {
            FileStream wave = null;
            // Starts at -1 so that the first file written is numbered 0.
            int index = -1;

            try
            {
                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(Settings.Default.TmpDirPath);
                foreach (Segment segment in segments)
                {
                    byte[] media = null;
                    // Only APP5 segments with a MultiMedia entry of at least 4 bytes are used; the
                    // first 4 bytes of that entry are a header.
                    if (segment.Marker != 0xFFE5 || !segment.GetData("MultiMedia", ref media) || media.Length < 4)
                    {
                        continue;
                    }

                    // Bytes 2 and 3 give the payload length big-endian, capped at what the entry
                    // holds; 104 bytes of media with 0x00, 0x80 gives min(128, 100) = 100.
                    int size = Math.Min(media[2] << 8 | media[3], media.Length - 4);
                    // "RIFF"で始まるデータは次のボイスメモ
                    if (size >= 4 && Encoding.ASCII.GetString(media, 4, 4) == "RIFF")
                    {
                        if (wave != null)
                        {
                            wave.Dispose();
                        }
                        // Files are numbered in the order they appear; with the default settings
                        // they are ME1_voice0.wav, ME1_voice1.wav and so on.
                        index++;
                        wave = new FileStream(Path.Combine(Settings.Default.TmpDirPath, Settings.Default.WaveFileName + index + ".wav"), FileMode.Create);
                    }

                    // Chunks that come before the first RIFF start have no file to go into and are
                    // dropped.
                    if (wave != null)
                    {
                        wave.Write(media, 4, size);
                    }
                }
            }
            catch (IOException)
            {
                // 書けない場合は再生時にエラーとなる
            }
            catch (UnauthorizedAccessException)
            {
                // 書けない場合は再生時にエラーとなる
            }
            finally
            {
                // The last open file is closed here, even after an error.
                if (wave != null)
                {
                    wave.Dispose();
                }
            }
        }

        /// <summary>
        /// ファイルデータの[start, end)をセグメントで置き換えたデータを作る
        /// </summary>
        internal static byte[] ReplaceData(byte[] fileData, List<Segment> segments, int start, int end)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // With a 100-byte file, start 10 and end 40, the output is bytes 0..9, then every
                // segment in list order, then bytes 40..99.
                stream.Write(fileData, 0, start);
                segments.ForEach(v => v.Write(stream));
                stream.Write(fileData, end, fileData.Length - end);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// ファイルを読み、change が返すデータで書き換える。開けない場合は切り詰めない
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="change">ファイルデータから書き換え後のデータを作る(書き換えない場合 null)</param>
        /// <returns>書き換えた場合true</returns>
        internal static bool SaveFile(string fileName, Func<byte[], byte[]> change)
        {
            try
            {
                byte[] data = change(File.ReadAllBytes(fileName));
                if (data == null)
                {
                    return false;
                }

                // FileMode.Open fails on a missing file instead of creating one, and the file is
                // not truncated before the write.
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Write))
                {
                    stream.Write(data, 0, data.Length);
                    // Cuts off the old bytes left past the end when the new data is shorter; has
                    // no effect when the new data is longer.
                    stream.SetLength(data.Length);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// APP1のExif情報から指定タグの値を取得する
        /// </summary>
        /// <param name="segments">セグメントの一覧</param>
        /// <param name="tag">タグ</param>
        /// <param name="ifdTag">0:0th IFD, 0x8769:Exif IFD, 0x8825:GPS IFD</param>
        /// <returns>値のバイト列(ファイルのバイトオーダ、無い場合 null)</returns>
        internal static byte[] GetExifValue(List<Segment> segments, int tag, int ifdTag)
        {
            // Only the first APP1 segment is searched.
            Segment app1 = segments.Find(v => v.Marker == 0xFFE1);
            byte[] header = null;
            byte[] zeroIfd = null;
            byte[] zeroIfdValue = new byte[0];
            if (app1 == null || !app1.GetData("TiffHeader", ref header) || !app1.GetData("ZeroIfd", ref zeroIfd) || header.Length < 8)
            {
                return null;
            }
            app1.GetData("ZeroIfdValue", ref zeroIfdValue);

            // IFDのオフセットはTIFFヘッダ先頭から数える
            byte[] tiff = new byte[header.Length + zeroIfd.Length + zeroIfdValue.Length];
            // Rebuilds one contiguous TIFF block so that offsets taken from IFD fields index
            // straight into tiff.
            header.CopyTo(tiff, 0);
            zeroIfd.CopyTo(tiff, header.Length);
            zeroIfdValue.CopyTo(tiff, header.Length + zeroIfd.Length);
            // The first header byte chooses the byte order used for every later read.
            bool isLittleEndian = (header[0] == 0x49);

            // The 0th IFD is taken to start right after the header bytes.
            int ifd = header.Length;
            if (ifdTag != 0)
            {
                // For a sub-IFD, the 4-byte pointer is read from the 0th IFD and used as the new
                // IFD offset.
                byte[] pointer = GetIfdValue(tiff, ifd, ifdTag, isLittleEndian);
                if (pointer == null || pointer.Length != 4)
                {
                    return null;
                }
                ifd = BitConverterEx.ToInt32(pointer, 0, isLittleEndian);
            }

            return GetIfdValue(tiff, ifd, tag, isLittleEndian);
        }

        /// <summary>
        /// IFDの指定タグの値を取得する
        /// </summary>
        private static byte[] GetIfdValue(byte[] tiff, int ifd, int tag, bool isLittleEndian)
        {
            // Byte size of one value for each field type index; a type past the end of the table
            // counts as 1.
            int[] typeSize = { 0, 1, 1, 2, 4, 8, 1, 1, 2, 4, 8, 4, 8 };

            // The 2-byte entry count must lie inside the block.
            if (ifd < 0 || tiff.Length < ifd + 2)
            {
                return null;
            }
            int entry = BitConverterEx.ToUInt16(new byte[] { tiff[ifd], tiff[ifd + 1] }, 0, isLittleEndian);

            // Each entry is 12 bytes: tag, type, count, then the value or an offset. The loop ends
            // at the entry count or at the end of the block, whichever comes first.
            for (int pos = ifd + 2; pos + 12 <= tiff.Length && pos < ifd + 2 + entry * 12; pos += 12)
            {
                byte[] field = new byte[12];
                Array.Copy(tiff, pos, field, 0, 12);
                if (BitConverterEx.ToUInt16(new byte[] { field[0], field[1] }, 0, isLittleEndian) != tag)
                {
                    continue;
                }

                int type = BitConverterEx.ToUInt16(new byte[] { field[2], field[3] }, 0, isLittleEndian);
                int count = BitConverterEx.ToInt32(new byte[] { field[4], field[5], field[6], field[7] }, 0, isLittleEndian);
                // Type 5 with count 3 gives 8 * 3 = 24 bytes, which is more than 4, so the value
                // is read from the offset.
                int size = (type < typeSize.Length ? typeSize[type] : 1) * count;
                // 4バイトを超える値はオフセット先にある
                int offset = (size > 4) ? BitConverterEx.ToInt32(new byte[] { field[8], field[9], field[10], field[11] }, 0, isLittleEndian) : pos + 8;
                // Returns null when the value would run outside the block or when the size is
                // negative.
                if (offset < 0 || size < 0 || tiff.Length - size < offset)
                {
                    return null;
                }

                byte[] value = new byte[size];
                Array.Copy(tiff, offset, value, 0, size);
                return value;
            }

            // The tag is not in this IFD.
            return null;
        }

        /// <summary>
        /// メモのAPP5セグメント(セグメント番号 0)を取得する
        /// </summary>
        private static Segment GetMemoSegment(List<Segment> segments)
        {
            return segments.Find(v =>
            {
                byte[] number = null;
                // The memo segment is the first APP5 whose SegmentNumber is exactly the two bytes
                // 0, 0.
                return v.Marker == 0xFFE5 && v.GetData("SegmentNumber", ref number) && number.Length == 2 && number[0] == 0 && number[1] == 0;
            });
        }
    }
}
