namespace RALVIRIX.ME1.exif
{
    using System;
    using System.Text;

    /// <summary>
    /// BitConverterの拡張処理を取り扱うクラス
    /// </summary>
    internal static class BitConverterEx
    {
        /// <summary>
        /// UInt16型変換処理
        /// </summary>
        /// <param name="value">変換元</param>
        /// <param name="isLittleEndian">尾の取り扱い １ならリトルエンディアン</param>
        /// <returns>変換後</returns>
        public static byte[] GetBytes(ushort value, bool isLittleEndian)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            byte[] data = BitConverter.GetBytes(value);

            // The bytes are reversed only when the requested byte order differs from the
            // machine's.
            if (BitConverter.IsLittleEndian != isLittleEndian)
            {
                Array.Reverse(data);
            }

            return data;
        }

        /// <summary>
        /// Int32型変換処理
        /// </summary>
        /// <param name="value">変換元</param>
        /// <param name="isLittleEndian">尾の取り扱い １ならリトルエンディアン</param>
        /// <returns>変換後</returns>
        public static byte[] GetBytesInt32(int value, bool isLittleEndian)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            byte[] data = BitConverter.GetBytes(value);

            if (BitConverter.IsLittleEndian != isLittleEndian)
            {
                Array.Reverse(data);
            }

            return data;
        }

        /// <summary>
        /// Byte列の指定開始インデックスから UInt16へ変換
        /// </summary>
        /// <param name="value">変換元</param>
        /// <param name="startIndex">開始位置</param>
        /// <param name="isLittleEndian">尾の取り扱い １ならリトルエンディアン</param>
        /// <returns>変換後</returns>
        public static ushort ToUInt16(byte[] value, int startIndex, bool isLittleEndian)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            if (BitConverter.IsLittleEndian != isLittleEndian)
            {
                // The input array is reversed in place, so the caller's buffer is changed. After
                // the reverse, startIndex counts from the other end, which gives the right value
                // only when startIndex is 0 and the array is exactly the type's size.
                Array.Reverse(value);
            }

            // For example, bytes FF D8 read big-endian on a little-endian machine give 0xFFD8.
            return BitConverter.ToUInt16(value, startIndex);
        }

        /// <summary>
        /// Byte列の指定開始インデックスから Int32へ変換
        /// </summary>
        /// <param name="value">変換元</param>
        /// <param name="startIndex">開始位置</param>
        /// <param name="isLittleEndian">尾の取り扱い １ならリトルエンディアン</param>
        /// <returns>変換後</returns>
        public static int ToInt32(byte[] value, int startIndex, bool isLittleEndian)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            // The same in-place reversal applies here; callers pass a fresh 4-byte buffer with
            // startIndex 0.
            if (BitConverter.IsLittleEndian != isLittleEndian)
            {
                Array.Reverse(value);
            }

            return BitConverter.ToInt32(value, startIndex);
        }

        /// <summary>
        /// Byte列の指定開始インデックスから UInt32への変換
        /// </summary>
        /// <param name="value">変換元</param>
        /// <param name="startIndex">開始位置</param>
        /// <param name="isLittleEndian">尾の取り扱い １ならリトルエンディアン</param>
        /// <returns>変換後</returns>
        public static uint ToUInt32(byte[] value, int startIndex, bool isLittleEndian)
        {                                           // 内部で例外とする場合は呼出側「FxCop」の対応が必要

            // Reverses the caller's array in place, with the same startIndex limit as above.
            if (BitConverter.IsLittleEndian != isLittleEndian)
            {
                Array.Reverse(value);
            }

            return BitConverter.ToUInt32(value, startIndex);
        }
    }
}
