/*
 * Holds one keyed slice of a byte array with its requested size, and hands out copies of it as
 * bytes, an integer or text, optionally with the byte order reversed.
 */
using System;
using System.Text;

namespace RALVIRIX.ME1.exif
{
    internal class SegmentData
    {
        private int _key;
        private int _size;
        private byte[] _data;

        /// <summary>
        /// On success index advances by size, so successive constructors read consecutive pieces.
        /// An out-of-range request keeps Size but stores empty data and moves index forward by the
        /// array length minus one, which from any index above zero puts it past the last byte.
        /// </summary>
        public SegmentData(byte[] fileData, ref int index, int key, int size)
        {
            _key = key;
            _size = size;

            if (size >= 0 && index >= 0 && index <= fileData.Length && size <= fileData.Length - index)
            { // 予め，サイズパラメータを確認済み
                _data = new byte[size];
                Array.Copy(fileData, index, _data, 0, size);
                index += size;
            }
            else
            {
                _data = new byte[0];
                index += fileData.Length - 1;
            }
        }
        #region get/set
        public int Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }
        #endregion

        #region get function
        /// <summary>
        /// Reverses the copy when host order equals the flag: on a little-endian host, false
        /// returns bytes as stored and true reverses them.
        /// </summary>
        public byte[] GetData(bool isLittleEndian)
        {
            byte[] data = new byte[_data.Length];
            Array.Copy(_data, data, _data.Length);
            if (BitConverter.IsLittleEndian == isLittleEndian)
            {
                Array.Reverse(data);
                // reverse and return
            }
            return data;
        }

        /// <summary>
        /// Only 2- and 4-byte pieces convert; any other length gives 0.
        /// </summary>
        public int GetDataToInt(bool isLittleEndian)
        {
            int value = 0;
            byte[] data = new byte[_data.Length];
            Array.Copy(_data, data, _data.Length);

            switch (data.Length)
            {
                case 2:
                    value = BitConverterEx.ToUInt16(data, 0, isLittleEndian);
                    break;
                case 4:
                    value = BitConverterEx.ToInt32(data, 0, isLittleEndian);
                    break;
                default:
                    break;
            }
            return value;
        }

        public string GetDataToString(bool isLittleEndian)
        {
            string value;
            byte[] data = new byte[_data.Length];
            Array.Copy(_data, data, _data.Length);
            // Unlike GetData, reversal here depends only on the flag and not on host order; the
            // bytes are then decoded with Encoding.Default.
            if (isLittleEndian == true)
            {
                Array.Reverse(data);
            }
            value = Encoding.Default.GetString(data);
            return value;
        }
        #endregion
    }
}
