namespace RALVIRIX.ME1.src
{
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// メモ、ボイスメモ情報ファイル情報
    /// </summary>
    public class MemoData
    {
        private string _fullPath;           // ファイルパス
        private int _entryNum;              // メモ番号
        private bool _hasMemoInfo;          // メモ持ってるか
        private bool _hasGpsInfo;           // GPS情報持ってるか
        private bool _hasClipInfo;          // クリップ情報持ってるか

        private List<string[]> _memo;       // メモ情報を格納
        private List<bool> _soundInfo;      // ボイスメモ情報を格納
        /// <summary>
        /// Null until it is set; code that reads memo text must set it first.
        /// </summary>
        private Encoding _encode;           // エンコード情報を格納、デフォルトでは、Encoding.Defautるであるが、16byte目が取得できたので、そのエンコードに読込変更も有りうる。

        /// <summary>
        /// ファイル名プロパティ
        /// </summary>
        public string FullPath
        {
            get { return this._fullPath; }
            set { this._fullPath = value; }
        }

        /// <summary>
        /// エンコードプロパティ
        /// </summary>
        public Encoding Encode
        {
            get { return this._encode; }
            set { this._encode = value; }
        }
        
        /// <summary>
        /// メモ番号プロパティ
        /// </summary>
        public int EntryNum
        {
            get { return this._entryNum; }
            set { this._entryNum = value; }
        }

        /// <summary>
        /// Read-only; it is derived from Memo when that is assigned.
        /// </summary>
        public bool HasMemoInfo
        {
            get { return this._hasMemoInfo; }
        }

        public bool HasGpsInfo
        {
            get { return this._hasGpsInfo; }
            set { this._hasGpsInfo = value; }
        }

        public bool HasClipInfo
        {
            get { return this._hasClipInfo; }
            set { this._hasClipInfo = value; }
        }
        
        /// <summary>
        /// Memo情報
        /// </summary>
        public List<string[]> Memo
        {
            get { return this._memo; }
            set 
            { 
                this._memo = value;
                // Each entry must have at least two elements that are not null. The flag is worked
                // out afresh for each list, so an all-empty list clears it.
                _hasMemoInfo = false;
                foreach (string[] str in _memo)
                {
                    if (0 < str[0].Length || 0 < str[1].Length)
                    {
                        _hasMemoInfo = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// ボイスメモ情報
        /// </summary>
        public List<bool> SoundInfo
        {
            get { return this._soundInfo; }
            set { this._soundInfo = value; }
        }
    }
}
