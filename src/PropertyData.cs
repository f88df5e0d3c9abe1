using System.Drawing;
using RALVIRIX.ME1.Properties;

namespace RALVIRIX.ME1.src
{
	/// <summary>
	/// A value type: assigning it copies every field, so changes to a copy reach neither the
	/// original nor Settings.Default until WriteData runs. TitleFont is a reference, so copies
	/// share one Font. ReadDefault only updates the variable it is called on, so calling it on a
	/// readonly field changes a temporary copy.
	/// </summary>
	public struct PropertyData
	{
		/// <summary>基準ノードパス</summary>
		private string _nodePath;
		/// <summary>印刷枚数</summary>
		private int _printImageNum;
		/// <summary>画像枠</summary>
		private bool _isPrintFrame;
		/// <summary>撮影日時</summary>
		private bool _isPrintMakeDate;
		/// <summary>今日の日付</summary>
		private bool _isPrintToday;
		/// <summary>ページ番号</summary>
		private bool _isPrintPageNo;
		/// <summary>ファイル名</summary>
		private bool _isPrintFileName;
		/// <summary>メモ印刷</summary>
		private bool _isPrintMemo;
		/// <summary>透過</summary>
		private bool _isTransparent;
		/// <summary>メモ枠描画</summary>
		private bool _isPrintMemoFrame;
		/// <summary>メモ文字列色</summary>
		private Color _memoTextColor;
		/// <summary>メモ背景色</summary>
		private Color _memoBackColor;
		/// <summary>メモ枠色</summary>
		private Color _memoFrameColor;
		/// <summary>タイトル</summary>
		private bool _isPrintTitle;
		/// <summary>タイトル文字列</summary>
		private string _titleName;
		/// <summary>タイトルフォント</summary>
		private Font _titleFont;
		/// <summary>アプリ名表示</summary>
		private bool _isDirTitle;

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : NodePath</para>
		/// <para><br>  Content : 印刷時の基準ノードのパス</para>
		/// </summary>
		public string NodePath
		{
			get { return _nodePath; }
			set { _nodePath = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : PrintImageNum</para>
		/// <para><br>  Content : 印刷枚数</para>
		/// </summary>
		public int PrintImageNum
		{
			// PrintPageMng divides by this value and sizes arrays with it, so it must be at least
			// 1. Memo layout handles only 1, 2 and 3.
			get { return _printImageNum; }
			set { _printImageNum = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : IsPrintFrame</para>
		/// <para><br>  Content : 画像枠描画</para>
		/// </summary>
		public bool IsPrintFrame
		{
			get { return _isPrintFrame; }
			set { _isPrintFrame = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : IsPrintMakeDate</para>
		/// <para><br>  Content : 撮影日時描画</para>
		/// </summary>
		public bool IsPrintMakeDate
		{
			get { return _isPrintMakeDate; }
			set { _isPrintMakeDate = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : IsPrintToday</para>
		/// <para><br>  Content : 今日の日付描画</para>
		/// </summary>
		public bool IsPrintToday
		{
			get { return _isPrintToday; }
			set { _isPrintToday = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : IsPrintPageNo</para>
		/// <para><br>  Content : ページ番号描画</para>
		/// </summary>
		public bool IsPrintPageNo
		{
			get { return _isPrintPageNo; }
			set { _isPrintPageNo = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : IsPrintFileName</para>
		/// <para><br>  Content : ファイル名描画</para>
		/// </summary>
		public bool IsPrintFileName
		{
			get { return _isPrintFileName; }
			set { _isPrintFileName = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : IsPrintMemo</para>
		/// <para><br>  Content : メモ印刷</para>
		/// </summary>
		public bool IsPrintMemo
		{
			get { return _isPrintMemo; }
			set { _isPrintMemo = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : IsTransparent</para>
		/// <para><br>  Content : 透過</para>
		/// </summary>
		public bool IsTransparent
		{
			// Over an image, the memo background is filled only when this is false.
			get { return _isTransparent; }
			set { _isTransparent = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : IsPrintMemoFrame</para>
		/// <para><br>  Content : メモ枠描画</para>
		/// </summary>
		public bool IsPrintMemoFrame
		{
			// The frame is drawn only around memos placed over an image.
			get { return _isPrintMemoFrame; }
			set { _isPrintMemoFrame = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : MemoTextColor</para>
		/// <para><br>  Content : メモ文字列色</para>
		/// </summary>
		public Color MemoTextColor
		{
			get { return _memoTextColor; }
			set { _memoTextColor = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : MemoBackColor</para>
		/// <para><br>  Content : メモ背景色</para>
		/// </summary>
		public Color MemoBackColor
		{
			// DrawMemo takes this colour from Settings.Default, so a value set here reaches
			// printing only after WriteData.
			get { return _memoBackColor; }
			set { _memoBackColor = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : MemoFrameColor</para>
		/// <para><br>  Content : メモ枠色</para>
		/// </summary>
		public Color MemoFrameColor
		{
			get { return _memoFrameColor; }
			set { _memoFrameColor = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : IsPrintTitle</para>
		/// <para><br>  Content : タイトル描画</para>
		/// </summary>
		public bool IsPrintTitle
		{
			get { return _isPrintTitle; }
			set { _isPrintTitle = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : TitleName</para>
		/// <para><br>  Content : タイトル文字列</para>
		/// </summary>
		public string TitleName
		{
			get { return _titleName; }
			set { _titleName = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : TitleFont</para>
		/// <para><br>  Content : タイトルフォント</para>
		/// </summary>
		public Font TitleFont
		{
			// PrintPageMng uses this Font for the title and date, and its family at size 10 for
			// all other text.
			get { return _titleFont; }
			set { _titleFont = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : IsDirTitle</para>
		/// <para><br>  Content : アプリ名表示</para>
		/// </summary>
		public bool IsDirTitle
		{
			get { return _isDirTitle; }
			set { _isDirTitle = value; }
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : ReadDefault</para>
		/// <para><br>  Content : 設定画面の設定を反映する</para>
		/// </summary>
		public void ReadDefault()
		{
			// Every value is copied from Settings.Default without range checks, so a PrintImageNum
			// of 0 reaches PrintPageMng unchanged.
			NodePath = Settings.Default.NodePath;
			PrintImageNum = Settings.Default.PrintImageNum;
			IsPrintFrame = Settings.Default.IsPrintFrame;
			IsPrintMakeDate = Settings.Default.IsPrintMakeDate;
			IsPrintToday = Settings.Default.IsPrintToday;
			IsPrintPageNo = Settings.Default.IsPrintPageNo;
			IsPrintFileName = Settings.Default.IsPrintFileName;
			IsPrintMemo = Settings.Default.IsPrintMemo;
			IsTransparent = Settings.Default.IsTransparent;
			IsPrintMemoFrame = Settings.Default.IsPrintMemoFrame;
			MemoTextColor = Settings.Default.MemoTextColor;
			MemoBackColor = Settings.Default.MemoBackColor;
			MemoFrameColor = Settings.Default.MemoFrameColor;
			IsPrintTitle = Settings.Default.IsPrintTitle;
			TitleName = Settings.Default.TitleName;
			TitleFont = Settings.Default.TitleFont;
			IsDirTitle = Settings.Default.IsDirTitle;
		}

		/// <summary>
		/// <para><br>Class name : PropertyData</para>
		/// <para><br>Method name : WriteData</para>
		/// <para><br>  Content : 印刷設定を保存する</para>
		/// </summary>
		public void WriteData()
		{
			// Writes every value back and then saves, so all settings persist together, including
			// ones the caller did not change.
			Settings.Default.NodePath = NodePath;
			Settings.Default.PrintImageNum = PrintImageNum;
			Settings.Default.IsPrintFrame = IsPrintFrame;
			Settings.Default.IsPrintMakeDate = IsPrintMakeDate;
			Settings.Default.IsPrintToday = IsPrintToday;
			Settings.Default.IsPrintPageNo = IsPrintPageNo;
			Settings.Default.IsPrintFileName = IsPrintFileName;
			Settings.Default.IsPrintMemo = IsPrintMemo;
			Settings.Default.IsTransparent = IsTransparent;
			Settings.Default.IsPrintMemoFrame = IsPrintMemoFrame;
			Settings.Default.MemoTextColor = MemoTextColor;
			Settings.Default.MemoBackColor = MemoBackColor;
			Settings.Default.MemoFrameColor = MemoFrameColor;
			Settings.Default.IsPrintTitle = IsPrintTitle;
			Settings.Default.TitleName = TitleName;
			Settings.Default.TitleFont = TitleFont;
			Settings.Default.IsDirTitle = IsDirTitle;
			Settings.Default.Save();
		}
	}
}
