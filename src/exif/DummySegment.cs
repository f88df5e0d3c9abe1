/*
 * Keeps a JPEG marker segment or a movie box that needs no parsing as one raw SegmentData. SetData
 * reads the big-endian marker at seekHead and SetDataMov reads the box type after the four-byte
 * size. Each works out how many bytes the segment spans, then passes that span and the caller's
 * position, by reference, to SegmentData. Each such call replaces the list, so only the last
 * segment read is kept. Memo requests are refused, and the keyed SetDataMov swaps the stored entry
 * in place.
 */
namespace RALVIRIX.ME1.exif
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 無視するセグメントを取り扱うクラス
    /// </summary>
    internal class DummySegment : Segment
    {
        /// <summary>
        /// 指定されたセグメントデータの設定
        /// </summary>
        /// <param name="fileData">ヘッダー以外のセグメント情報</param>
        /// <param name="seekHead">ファイル位置情報</param>
        /// <returns>成功時true,失敗時false</returns>
        public override bool SetData(byte[] fileData, ref int seekHead)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            SegmentData sdata;

            // セグメントIDは最初の2バイト
            byte[] buffer = new byte[2];
            // BitConverterEx.ToUInt16 reverses this buffer in place on a little-endian host; that
            // does no harm, because each later use copies fresh bytes into it first.
            Array.Copy(fileData, seekHead, buffer, 0, 2);
            int key = 0;
            // sizeSeek is the number of bytes, counted from seekHead, that the SegmentData covers.
            int sizeSeek = 0;
            ushort marker = BitConverterEx.ToUInt16(buffer, 0, false);
            _dataList = new List<SegmentData>();
            _marker = marker;

            switch (marker)
            {
                // Start and end markers have no length field, so only the two marker bytes count.
                case 0xFFD8:                 // 画像先頭
                case 0xFFD9:                //画像終了
                    sizeSeek = 2;
                    break;
                // The segment runs to the end of the buffer and key becomes 1: with 1000 bytes and
                // seekHead 600, sizeSeek is 400.
                case 0xFFC4:
                    key = 1;
                    sizeSeek = fileData.Length - seekHead;
                    break;
                case 0x7564:
                    byte[] bt = new byte[2];
                    Array.Copy(fileData, seekHead + 2, bt, 0, 2);
                    // If the two bytes after the marker are 't' and 'a', the span is a fixed 16
                    // bytes starting four bytes before the marker; otherwise those bytes are a
                    // length field, as in the default case.
                    if (bt[0] == 't' && bt[1] == 'a')
                    {
                        sizeSeek = 16;
                        seekHead = seekHead - 4;
                    }
                    else
                    {
                        Array.Copy(fileData, seekHead + 2, buffer, 0, 2);
                        sizeSeek = BitConverterEx.ToUInt16(buffer, 0, false) + 2;
                    }
                    break;

                default:
                    // The two bytes after the marker are a big-endian length, and 2 is added for
                    // the marker itself: 0x00 0x10 gives 18.
                    Array.Copy(fileData, seekHead + 2, buffer, 0, 2);
                    sizeSeek = BitConverterEx.ToUInt16(buffer, 0, false) + 2;
                    break;
            }

            // セグメントデータの設定
            sdata = new SegmentData(fileData, ref seekHead, key, sizeSeek);

            // セグメントの一覧に登録
            _dataList.Add(sdata);

            // Every marker is accepted, so the result is always true.
            return true;
        }

        /// <summary>
        /// 指定された複数セグメントの設定
        /// </summary>
        /// <param name="data">メモ情報</param>
        /// <returns>常にfalse</returns>
        public override bool SetData(List<string[]> data)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            // This segment type takes no memo lists; false tells the caller that nothing was
            // stored.
            return false;
        }

        /// <summary>
        /// 指定されたセグメントデータの取得
        /// </summary>
        /// <returns>常にnull</returns>
        public override List<string[]> GetMemoData()
        {                                                   // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            // null rather than an empty list marks that this segment has no memo text.
            return null;
        }
        
        /// <summary>
        /// 指定されたセグメントデータの取得
        /// </summary>
        /// <param name="key">指定されたセグメント</param>
        /// <param name="data">指定されたセグメントデータ</param>
        /// <returns>成功時true,失敗時false</returns>
        public override bool GetData(string key, ref byte[] data)
        {
            // ひとつも保持していないので、falseで何もありません
            return false;
        }

        /// <summary>
        /// 指定されたセグメントデータの設定
        /// </summary>
        /// <param name="key">指定されたセグメント</param>
        /// <param name="data">指定されたセグメントデータ</param>
        /// <returns>成功時true,失敗時false</returns>
        public override bool SetData(int key, byte[] data)
        {
            // ひとつも保持していないので、falseで何もできません

            return false;
        }

        /// <summary>
        /// 指定されたセグメントデータの設定:ファイル量大のファイル用
        /// </summary>
        /// <param name="fileData">セグメント情報</param>
        /// <param name="seekHead">ファイル位置情報</param>
        /// <returns>成功時true,失敗時false</returns>
        public override bool SetDataMov(byte[] fileData, ref int seekHead)
        {                                       // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            SegmentData sdata;

            // セグメントIDはサイズの後ろの4バイト
            byte[] buffer = new byte[4];
            // A box starts with a four-byte size and a four-byte type, so the type is read at
            // seekHead + 4.
            Array.Copy(fileData, seekHead + 4, buffer, 0, 4);

            int key = 0;
            int sizeSeek = 0;
            int boxType = BitConverterEx.ToInt32(buffer, 0, false);
            _dataList = new List<SegmentData>();
            // The box type goes into the same marker field that SetData fills with a JPEG marker.
            _marker = boxType;

            switch (boxType)
            {
                // These boxes are spanned whole, their size being the big-endian UInt32 at
                // seekHead: bytes 00 00 00 20 give 32.
                case 0x66726565:               //freeヘッダ
                case 0x66747970:               //ftypヘッダ
                case 0x6D766864:               //mvhdヘッダ
                case 0x746B6864:               //tkhdヘッダ
                case 0x7472616B:               //trakヘッダ
                case 0x75647461:               //udtaヘッダ
                case 0x77696465:               //wideヘッダ
                    //セグメントサイズ
                    Array.Copy(fileData, seekHead, buffer, 0, 4);
                    if (System.BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(buffer);
                    }
                    // A size of 0x80000000 or more wraps to a negative int in this cast.
                    sizeSeek = (int)System.BitConverter.ToUInt32(buffer, 0);
                    break;
                case 0x6D646174:               //mdatヘッダ
                case 0x6D6F6F76:               //moovヘッダ
                    // Only the eight header bytes are spanned, so the span ends where the box's
                    // contents begin.
                    sizeSeek = 8;
                    break;
                // 次のセグメント位置にseek移動のみ
                default:                            //上記以外は無視する
                    // Any other type passes key and sizeSeek to SegmentData still at 0.
                    break;
            }

            // セグメントデータの設定
            sdata = new SegmentData(fileData, ref seekHead, key, sizeSeek);

            // セグメントの一覧に登録
            _dataList.Add(sdata);

            return true;
        }

        /// <summary>
        /// 指定されたセグメントデータの設定
        /// </summary>
        /// <param name="key">指定されたセグメント</param>
        /// <param name="data">指定されたセグメントデータ</param>
        /// <returns>成功時true,失敗時false</returns>
        public override bool SetDataMov(int key, byte[] data)
        {                                                   // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            bool ret = false;
            // The new entry wraps the whole array, from index 0 for data.Length bytes, under the
            // given key.
            int index = 0;

            // 指定されたセグメントデータの作成(特に走査していないので良し)
            SegmentData segData = new SegmentData(data, ref index, key, data.Length);
            if (null != segData)
            {
                // 作成したセグメントデータを置き換え
                ReplaceSegmentData(key, segData);
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// セグメントデータの置き換え処理
        /// </summary>
        /// <param name="key">置き換えるセグメント</param>
        /// <param name="data">置き換えるデータ</param>
        private void ReplaceSegmentData(int key, SegmentData data)
        {                               // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            // セグメントのインデックス取得
            int index = GetSegmentDataIndex(key);

            // 最初に登録しているセグメント情報だけを取り扱う
            _dataList.RemoveAt(index);
            // Removing and then inserting at one index keeps every other entry in place;
            // GetSegmentDataIndex chooses which entry is replaced.
            _dataList.Insert(index, data);
        }
    }
}
