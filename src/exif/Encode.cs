/*
 * Translates between the eight-byte character-code identifiers of the MakerNote tag, .NET Encoding
 * objects and culture names, using three tables in CodepageDictionary. Each Encode method builds a
 * new dictionary, looks up a code page, and only then asks Encoding.GetEncoding for it. Lookups
 * that find nothing yield -1 or an empty array. When no code page is found or the platform does
 * not support it, GetEncode falls back to Encoding.Default and GetCultureEncode to null.
 */
namespace RALVIRIX.ME1.exif
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    // エンコードを処理するクラス
    public static class Encode
    {
        /// <summary>
        /// コード体系からエンコード取得
        /// </summary>
        /// <param name="charCode">コード体系</param>
        /// <returns>取得したエンコード</returns>
        public static Encoding GetEncode(byte[] charCode)
        {
            CodepageDictionary dic = new CodepageDictionary();                  // エンコードを取得するためのマッピングを取得
            // Default is the result both when the identifier is unknown (codepage -1) and when
            // GetEncoding throws NotSupportedException.
            Encoding encode = Encoding.Default;                                 // 取得できない場合は、デフォルトのコードページ
            // The lookup compares whole arrays, so an identifier must match all eight bytes,
            // trailing zeros included; the S-JIS bytes give 932.
            int codepage = dic[charCode];

            try
            {
                if (-1 < codepage)
                {
                    encode = Encoding.GetEncoding(codepage);
                }
            }
            catch (System.NotSupportedException)
            {
                // デフォルトで運用の予定
            }

            return encode;
        }

        /// <summary>
        /// Culture情報からエンコード取得
        /// </summary>
        /// <param name="culture">Culture情報</param>
        /// <returns>取得したエンコード(失敗時 null)</returns>
        public static Encoding GetCultureEncode(CultureInfo culture)
        {
            Encoding encode = null;                                         // 取得できない場合は、null
            CodepageDictionary dic = new CodepageDictionary();
            // GetCodePage matches the culture's whole name exactly: "ja" gives 932 and any
            // unlisted name gives 28591. It never returns -1, so null comes only from
            // NotSupportedException.
            int codepage = dic.GetCodePage(culture.ToString());

            try
            {
                if (-1 < codepage)
                {
                    encode = Encoding.GetEncoding(codepage);
                }
            }
            catch (System.NotSupportedException)
            {
                // nullになるので大丈夫やね
            }

            return encode;
        }

        /// <summary>
        /// エンコードからコード体系を取得
        /// </summary>
        /// <param name="encode">エンコード</param>
        /// <returns>エンコードからコード体系取得</returns>
        public static byte[] GetCharCode(Encoding encode)
        {
            CodepageDictionary dic = new CodepageDictionary();
            // The reverse lookup takes the first table entry with this code page; an encoding not
            // in the table yields an empty array, not null.
            return dic.GetCharCode(encode.CodePage);
        }
    }

    // MakerNoteコード体系、cultureと文字コードの変換マッピングテーブルを取り扱うクラス
    internal class CodepageDictionary
    {
        /// <summary>
        /// コード体系のインデックサ
        /// </summary>
        /// <param name="index">コード体系</param>
        /// <returns>文字コード</returns>
        public int this[byte[] index]
        {
            get
            {
                // A linear search over _key: the position of the first matching identifier selects
                // the code page at the same position in _value, and -1 means no match.
                int ret = -1;

                // keyのインデックスを探す
                for (int i = 0; i < _key.Count; i++)
                {
                    if (ArrayEqual(index, _key[i]))
                    {
                        ret = _value[i];
                        break;
                    }
                }

                // 探した文字コードを返す
                return ret;
            }
        }

        /// <summary>
        /// culture情報のインデックサ
        /// </summary>
        /// <param name="cl">culture情報</param>
        /// <returns>文字コード</returns>
        public int this[string cl]
        {
            get
            {
                int ret = -1;

                // The position found in _cultures is used directly as a position in _value: "en"
                // at 0 gives 20127, and "ru" at 10 gives 28597.
                int index = Array.FindIndex<string>(_cultures, v => { return v == cl; });

                if((-1 < index) && (index < _cultures.Length))
                {
                    ret = _value[index];
                }

                return ret;
            }
        }

        public int GetCodePage(string cl)
        {
            int ret = -1;

            int checkIndex = -1;
            // Only "ja" and "ru" are singled out, picking positions 2 and 8 of _value, that is 932
            // and 28595. Every other name, the empty string included, takes position 4, which is
            // 28591.
            switch (cl)
            {
                case "ja":
                    checkIndex = 2;
                    break;
                case "ru":
                    checkIndex = 8;
                    break;
                default:
                    checkIndex = 4;
                    break;
            }

            // All the positions chosen above are below the 12 culture names, so this check always
            // passes and the result is never -1.
            if((-1 < checkIndex) && (checkIndex < _cultures.Length))
            {
                ret = _value[checkIndex];
            }

            return ret;
        }

        /// <summary>
        /// 文字コードの逆引き
        /// </summary>
        /// <param name="codepage">文字コード</param>
        /// <returns>コード体系</returns>
        public byte[] GetCharCode(int codepage)
        {
            byte[] ret = new byte[0];              // 何も取得できないカラの情報を返す

            // _valueのインデックスを探す
            int index = Array.FindIndex<int>(_value, v => { return v == codepage; });
            // The bound is _key.Count, which equals the 14 entries of _value, so any code page
            // found maps to its identifier; 1200 maps to the UNICODE bytes.
            if ((-1 < index) && (index < _key.Count))
            {
                ret = _key[index];
            }

            // 探したコード体系を返す
            return ret;
        }

        /// <summary>
        /// 配列の比較
        /// </summary>
        /// <param name="array1">比較対象配列</param>
        /// <param name="array2">比較対象配列</param>
        /// <returns>比較結果</returns>
        private bool ArrayEqual(Array array1, Array array2)
        {
            // Arrays of different length are unequal without any element being compared; two empty
            // arrays compare equal.
            bool ret = (array1.Length == array2.Length);

            if (array1.Length == array2.Length)
            {                                                                   // 同じ長さの時だけチェック
                for (int i = 0; i < array1.Length; i++)
                {
                    // Elements are compared as boxed objects, so a byte never equals an int of the
                    // same value.
                    ret &= array1.GetValue(i).Equals(array2.GetValue(i));       // &演算なので、不一致1つでも falseが入ったら falseを返します)
                }
            }

            return ret;
        }

        /// <summary>
        /// Each identifier is eight bytes padded with zeros, and its position pairs it with the
        /// code page at the same position in _value.
        /// </summary>
        private readonly List<byte[]> _key = new List<byte[]>    // MakerNoteタグのコード体系
        {
            // A S C I I
            new byte[] {0x41,0x53,0x43,0x49,0x49,0x00,0x00,0x00}                     ,
            // J I S
            new byte[] {0x4A,0x49,0x53,0x00,0x00,0x00,0x00,0x00}                     ,
            // S – J I S
            new byte[] {0x53,0x2D,0x4A,0x49,0x53,0x00,0x00,0x00}                    ,
            // U N I C O D E 
            new byte[] {0x55,0x4E,0x49,0x43,0x4F,0x44,0x45,0x00}                    ,
            // ISO8859-1
            new byte[] {0x38,0x38,0x35,0x39,0x2D,0x31,0x00,0x00}                    ,
            // ISO8859-2
            new byte[] {0x38,0x38,0x35,0x39,0x2D,0x32,0x00,0x00}                    ,
            // ISO8859-3
            new byte[] {0x38,0x38,0x35,0x39,0x2D,0x33,0x00,0x00}                    ,
            // ISO8859-4
            new byte[] {0x38,0x38,0x35,0x39,0x2D,0x34,0x00,0x00}                    ,
            // ISO8859-5
            new byte[] {0x38,0x38,0x35,0x39,0x2D,0x35,0x00,0x00}                    ,
            // ISO8859-6
            new byte[] {0x38,0x38,0x35,0x39,0x2D,0x36,0x00,0x00}                    ,
            // ISO8859-7
            new byte[] {0x38,0x38,0x35,0x39,0x2D,0x37,0x00,0x00}                    ,
            // ISO8859-8
            new byte[] {0x38,0x38,0x35,0x39,0x2D,0x38,0x00,0x00}                    ,
            // ISO8859-9
            new byte[] {0x38,0x38,0x35,0x39,0x2D,0x39,0x00,0x00}                    ,
            // ISO8859-10
            new byte[] {0x38,0x38,0x35,0x39,0x2D,0x31,0x30,0x00}
        };

        /// <summary>
        /// Read only by the string indexer, which takes its positions as positions in _value.
        /// </summary>
        private readonly string[] _cultures = new string[] // 変換候補
        {
            "en",
            "NONE",     // cutureが取得できない場合は、サポート外のものであり、enに落ち着かせる
            "ja",
            "it",
            "es",
            "de",
            "fr",
            "ko",
            "zh-CHS",
            "zh-THT",
            "ru",
            "pt"
        };

        /// <summary>
        /// Fourteen code pages, in the same order as the identifiers in _key.
        /// </summary>
        private readonly int[] _value = new int[] // 変換先
        {
            20127,      // US-ASCII
            50220,      // 日本語JIS
            932,        // 日本語Shift-JIS
            1200,       // Unicode UTF-16
            28591,      // ISO-8859-1
            28592,      // ISO-8859-2
            28593,      // ISO-8859-3
            28594,      // ISO-8859-4
            28595,      // ISO-8859-5
            28596,      // ISO-8859-6
            28597,      // ISO-8859-7
            28598,      // ISO-8859-8
            28599,      // ISO-8859-9
            28600       // ISO-8859-10
        };
    }
}
