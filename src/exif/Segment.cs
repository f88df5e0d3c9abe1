/*
 * Abstract base for one segment (or, for movies, one box) of an image or movie file, holding its
 * pieces as an ordered list of SegmentData. Subclasses fill the list through the SetData and
 * SetDataMov overloads and answer key and memo queries. Write then sends every piece to a stream
 * in list order, so the list order is the byte order of the output. Key lookups share one rule:
 * the first entry with a matching key wins.
 */
namespace RALVIRIX.ME1.exif
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// セグメントの基底クラス
    /// </summary>
    internal abstract class Segment
    {
        /// <summary>セグメントを構成するデータ(書き戻す順)</summary>
        protected List<SegmentData> _dataList = new List<SegmentData>();

        /// <summary>セグメントID(MOVはボックスタイプ)</summary>
        protected int _marker;

        /// <summary>
        /// セグメントIDプロパティ
        /// </summary>
        public int Marker
        {
            get { return _marker; }
        }

        public abstract bool SetData(byte[] fileData, ref int seekHead);

        public abstract bool SetData(List<string[]> data);

        public abstract bool SetData(int key, byte[] data);

        public abstract bool SetDataMov(byte[] fileData, ref int seekHead);

        public abstract bool SetDataMov(int key, byte[] data);

        public abstract bool GetData(string key, ref byte[] data);

        public abstract List<string[]> GetMemoData();

        /// <summary>
        /// セグメントの全データをファイルの並びで書き出す
        /// </summary>
        /// <param name="stream">書き出し先</param>
        public void Write(Stream stream)
        {
            // Each piece is written whole and in list order, so any change to the order of
            // _dataList changes the bytes written back to the file.
            foreach (SegmentData data in _dataList)
            {
                byte[] bytes = data.GetData(false);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// 指定したキーの最初のセグメントデータを取得(無い場合 null)
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>セグメントデータ</returns>
        protected SegmentData GetSegmentData(int key)
        {
            int index = GetSegmentDataIndex(key);
            return (index < 0) ? null : _dataList[index];
        }

        /// <summary>
        /// 指定したキーの最初のセグメントデータのインデックスを取得(無い場合 -1)
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>インデックス</returns>
        protected int GetSegmentDataIndex(int key)
        {
            // FindIndex returns -1 when no entry matches, and the lowest index when keys repeat;
            // GetSegmentData turns -1 into null.
            return _dataList.FindIndex(v => v.Key == key);
        }
    }
}
