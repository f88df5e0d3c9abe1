using System;
using System.Collections.Generic;
using System.Text;

namespace RALVIRIX.ME1.exif
{
	/// <summary>
	/// APP5セグメントクラス
	/// </summary>
	class APP5Segment : Segment
	{
		/// <summary>リトルエンディアンかどうか</summary>
		private bool _isLittleEndian;

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : SetData</para>
		/// <para><br>  Content : セグメントデータをセットする(JPEG用)</para>
		/// <para><br>Parameters  : byte[] fileData-----------ファイルデータ</para>
		/// <para><br>Parameters  : ref int seekHead-----------ファイル読込み位置</para>
		/// <para><br>    Return  : true-----------終了する場合</para>
		/// </summary>
		/// <param name="seekHead"></param>
		public override bool SetData(byte[] fileData, ref int seekHead)
		{
			// Start of the marker, kept to locate the next segment. The method returns true in
			// every case.
			int currentPos = seekHead;

			// Segment 0 holds memo entries; any other number holds multimedia bytes. For segment
			// 0, seekHead is reset from the length field as start + Size + 2, where the 2 is the
			// uncounted marker. Example: a segment at 100 with Size 64 continues at 166. Otherwise
			// seekHead stays where the body ends.
			int segnum = CreateSegmentHeader(fileData, ref seekHead);
			if (segnum == 0)
			{
				// マルチメディアなしセグメントの場合 
				CreateSegment0Body(fileData, ref seekHead);

				// 次のデータの為に移動
				seekHead = currentPos + GetSegmentData((int)Key.Size).GetDataToInt(_isLittleEndian) + 2;
			}
			else
			{
				// マルチメディアありセグメントの場合 
				CreateSegment1Body(fileData, ref seekHead);
			}

			return true;
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : SetData</para>
		/// <para><br>  Content : メモデータをセットする</para>
		/// <para><br>Parameters  : List_string_t__t data----------データ</para>
		/// <para><br>    Return  : true-----------終了する場合</para>
		/// </summary>
		/// <param name="data"></param>
		public override bool SetData(List<string[]> data)
		{
			// Only segment 0 carries memo text; other segments keep their data. Returns true
			// either way.
			int seg = GetSegmentData((int)Key.SegmentNumber).GetDataToInt(_isLittleEndian);
			if (seg == 0)
			{
				CreateMemoData(data);
			}
			return true;
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : SetData</para>
		/// <para><br>  Content : 指定したセグメントデータの値を変更する(JPEG用)</para>
		/// <para><br>Parameters  : int key-----------------キー</para>
		/// <para><br>Parameters  : byte[] data--------------データ</para>
		/// <para><br>    Return  : true-----------終了する場合</para>
		/// </summary>
		public override bool SetData(int key, byte[] data)
		{
			bool result = false;

			int seek = 0;
			// The whole array becomes the new value for key, which keeps its position in the list.
			SegmentData seg = new SegmentData(data, ref seek, key, data.Length);
			if (seg != null)
			{
				ReplaceSegmentData(key, seg);
				result = true;
			}

			return result;
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : SetDataMov</para>
		/// <para><br>  Content : セグメントデータをセットする(Mov用)</para>
		/// <para><br>Parameters  : byte[] fileData-----------ファイルデータ</para>
		/// <para><br>Parameters  : ref int seekHead-----------ファイル読込み位置</para>
		/// <para><br>    Return  : false-----------常に</para>
		/// </summary>
		/// <param name="seekHead"></param>
		public override bool SetDataMov(byte[] fileData, ref int seekHead)
		{
			return false;
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : SetDataMov</para>
		/// <para><br>  Content : 指定したセグメントデータの値を変更する(Mov用)</para>
		/// <para><br>Parameters  : int key-----------------キー</para>
		/// <para><br>Parameters  : byte[] data--------------データ</para>
		/// <para><br>    Return  : false-----------常に</para>
		/// </summary>
		public override bool SetDataMov(int key, byte[] data)
		{
			return false;
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : GetData</para>
		/// <para><br>  Content : 指定したセグメントデータを取得する</para>
		/// <para><br>Parameters  : string key-----------キー</para>
		/// <para><br>Parameters  : ref byte[] data-------データ格納先</para>
		/// <para><br>    Return  : true-----------パラメータの値が設定された場合</para>
		/// </summary>
		/// <param name="key"></param>
		/// <param name="data"></param>
		public override bool GetData(string key, ref byte[] data)
		{
			bool result = false;

			try
			{
				// key must be a Key name. An unknown name makes Enum.Parse throw an
				// ArgumentException, caught below, so the method returns false and leaves data
				// unchanged.
				Key segKey = (Key)Enum.Parse(typeof(Key), key);
				SegmentData seg = GetSegmentData((int)segKey);
				if (seg != null)
				{
					data = seg.GetData(_isLittleEndian);
					result = true;
				}
			}
			catch (ArgumentException)
			{
				// do nothing.
			}
			return result;
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : GetMemoData</para>
		/// <para><br>  Content : メモデータを取得する</para>
		/// <para><br>    Return  : メモデータ(タイトル・内容)</para>
		/// </summary>
		public override List<string[]> GetMemoData()
		{
			List<string[]> memo = new List<string[]>();

			int num = 0;
			// Segments other than 0 return an empty list. Otherwise the result has exactly
			// EntryNum rows: missing titles give empty pairs, missing contents give empty strings.
			// Example: EntryNum 3 with two titles and one content gives [t0,c0], [t1,""], ["",""].
			if (GetSegmentData((int)Key.SegmentNumber).GetDataToInt(_isLittleEndian) == 0)
			{
				//数
				num = GetSegmentData((int)Key.EntryNum).GetDataToInt(_isLittleEndian);

				//タイトル
				byte[] titleData = GetSegmentData((int)Key.TitleText).GetData(_isLittleEndian);
				byte[] itemData = GetSegmentData((int)Key.ItemText).GetData(_isLittleEndian);

				// Titles and items are decoded with the encoding chosen from the 8-byte CharCode
				// entry.
				Encoding encode = Encode.GetEncode(GetSegmentData((int)Key.CharCode).GetData(_isLittleEndian));

				string[] titles = GetMemoData(titleData, num, encode);
				string[] contents = GetMemoData(itemData, num, encode);

				for (int i = 0; i < titles.Length; i++)
				{
					memo.Add(new string[] { titles[i], i < contents.Length ? contents[i] : string.Empty });
				}
				for (int i = titles.Length; i < num; i++)
				{
					memo.Add(new string[] { string.Empty, string.Empty });
				}
			}

			return memo;
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : CreateSegmentHeader</para>
		/// <para><br>  Content : セグメントヘッダを作成する</para>
		/// <para><br>Parameters  : byte[] fileData----------ファイルデータ</para>
		/// <para><br>Parameters  : ref int seekHead-------ファイル読込み位置</para>
		/// <para><br>    Return  : segnum---------セグメント番号</para>
		/// </summary>
		private int CreateSegmentHeader(byte[] fileData, ref int seekHead)
		{
			SegmentData seg = null;
			int segnum = 0;

			// segDataListの中身をクリアしておく
			_dataList = new List<SegmentData>();

			// マーカ
			seg = new SegmentData(fileData, ref seekHead, (int)Key.Marker, 2);
			_dataList.Add(seg);
			_marker = seg.GetDataToInt(false);	// リトルでもビッグでもとりあえずリトルでコンバート

			// セグメント長	2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.Size, 2);
			_dataList.Add(seg);

			// 識別子　6バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.Identifier, 6);
			_dataList.Add(seg);

			// バイトオーダ	2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.ByteOrder, 2);
			_dataList.Add(seg);
			// 0x4D4D selects big-endian and any other value little-endian. That value reads the
			// same in either byte order, so the platform order passed here does not matter.
			_isLittleEndian = seg.GetDataToInt(BitConverter.IsLittleEndian) == 0x4D4D ? false : true;

			// メタバージョン　2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.MetaVersion, 2);
			_dataList.Add(seg);

			// セグメント番号　2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.SegmentNumber, 2);
			_dataList.Add(seg);
			segnum = seg.GetDataToInt(_isLittleEndian);

			// 次のセグメント番号　2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.NextSegmentNumber, 2);
			_dataList.Add(seg);

			// 各種情報と識別子へのオフセット　2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.DataOffset, 2);
			_dataList.Add(seg);

			return segnum;

		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : CreateSegment0Body</para>
		/// <para><br>  Content : セグメント0の本体を作成する</para>
		/// <para><br>Parameters  : byte[] fileData----------ファイルデータ</para>
		/// <para><br>Parameters  : ref int seekHead-------ファイル読込み位置</para>
		/// </summary>
		private void CreateSegment0Body(byte[] fileData, ref int seekHead)
		{
			SegmentData seg = null;

			// 項目数　2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.EntryNum, 2);
			_dataList.Add(seg);

			// 文字コード　8バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.CharCode, 8);
			_dataList.Add(seg);

				// タイトルID　2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.TitleID, 2);
			_dataList.Add(seg);

			// タイトルサイズ　2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.TitleSize, 2);
			_dataList.Add(seg);
			// TitleSize counts its own 2 bytes, so the text is 2 shorter. Example: TitleSize 18
			// leaves 16 text bytes. ItemSize below follows the same rule.
			int size = seg.GetDataToInt(_isLittleEndian) - 2;

			// タイトルテキスト　(2で引いた分)バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.TitleText, size);
			_dataList.Add(seg);

				// 項目名ID　2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.ItemID, 2);
			_dataList.Add(seg);

			// 項目名サイズ　2バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.ItemSize, 2);
			_dataList.Add(seg);
			size = seg.GetDataToInt(_isLittleEndian) - 2;

			// 項目名テキスト　(2で引いた分)バイト
			seg = new SegmentData(fileData, ref seekHead, (int)Key.ItemText, size);
			_dataList.Add(seg);

			//サブ関数を回す
			CreateSegment0BodySub(fileData, ref seekHead);
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : CreateSegment0BodySub</para>
		/// <para><br>  Content : セグメント0の本体の末尾部分を作成する</para>
		/// <para><br>Parameters  : byte[] fileData----------ファイルデータ</para>
		/// <para><br>Parameters  : ref int seekHead-------ファイル読込み位置</para>
		/// </summary>
		private void CreateSegment0BodySub(byte[] fileData, ref int seekHead)
		{
			bool hasMoreData = true;
			// Reads 2-byte IDs until a 0x0000 terminator, an unrecognised ID or the end of data.
			// An unrecognised ID is consumed but not stored; SetData then repositions seekHead
			// from the segment length.
			while (seekHead < fileData.Length && hasMoreData != false)
			{
				// データを入れる
				SegmentData seg = new SegmentData(fileData, ref seekHead, (int)Key.Dummy, 2);

				// 文追・表追ID　2バイト
				int dataId = seg.GetDataToInt(_isLittleEndian);

				switch (dataId)
				{
					case 0x0000:
						// もう文章・表が続かない
						_dataList.Add(seg);
						// The terminator is kept in the list.
						hasMoreData = false;
						break;
					case 0x0003:
						// These entries are stored under the shared Dummy key; only 0x0010 entries
						// get keys of their own.
						_dataList.Add(seg);
						// 文章追加サイズ　2バイト
						seg = new SegmentData(fileData, ref seekHead, (int)Key.Dummy, 2);
						_dataList.Add(seg);
						int size = seg.GetDataToInt(_isLittleEndian) - 2;

						// 文章追加テキスト　(2で引いた分)バイト
						seg = new SegmentData(fileData, ref seekHead, (int)Key.Dummy, size);
						_dataList.Add(seg);
						break;
					case 0x0010:
						// The ID read under Dummy is rekeyed, so RDataID, RDataSize and RDataText
						// each name one entry.
						seg.Key = (int)Key.RDataID;
						_dataList.Add(seg);

						// 文章追加サイズ　2バイト
						seg = new SegmentData(fileData, ref seekHead, (int)Key.RDataSize, 2);
						_dataList.Add(seg);
						size = seg.GetDataToInt(_isLittleEndian) - 2;

						// 文章追加テキスト　(2で引いた分)バイト
						seg = new SegmentData(fileData, ref seekHead, (int)Key.RDataText, size);
						_dataList.Add(seg);
						break;
					default:
						hasMoreData = false;
						break;
				}
			}
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : CreateSegment1Body</para>
		/// <para><br>  Content : セグメント1の本体を作成する</para>
		/// <para><br>Parameters  : byte[] fileData----------ファイルデータ</para>
		/// <para><br>Parameters  : ref int seekHead-------ファイル読込み位置</para>
		/// </summary>
		private void CreateSegment1Body(byte[] fileData, ref int seekHead)
		{
			// マルチメディアデータ
			SegmentData seg = null;
			ushort size = (ushort)GetSegmentData((int)Key.Size).GetDataToInt(_isLittleEndian);
			// Size counts itself and the 16 header bytes after it; the rest is multimedia data.
			// Example: Size 1000 leaves 982 bytes.
			size -= (2+16);
			seg = new SegmentData(fileData, ref seekHead, (int)Key.MultiMedia, size);
			_dataList.Add(seg);
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : GetMemoData</para>
		/// <para><br>  Content : メモデータを読み取る</para>
		/// <para><br>Parameters  : byte[] data------データ</para>
		/// <para><br>Parameters  : int num------件数</para>
		/// <para><br>Parameters  : Encoding enc------エンコーディングデータ</para>
		/// <para><br>    Return  : 読み取ったメモデータ</para>
		/// </summary>
		private string[] GetMemoData(byte[] data, int num, Encoding enc)
		{
			List<string> list = new List<string>();

			int seek = 0;

			int len = 0;
			// Splits data at 0x00 bytes into at most num strings; a last string without a
			// terminator runs to the end. Example: five bytes with zeros at positions 1 and 4, and
			// num 3, give two strings of one and two bytes.
			for (int i = 0; i < num && seek < data.Length; i++)
			{
				while (seek + len < data.Length && data[seek + len] != 0x00)
				{
					len++;
				}

				byte[] title = new byte[len];
				Array.Copy(data, seek, title, 0, len);
				list.Add(enc.GetString(title));

				// Skips the terminator.
				seek += len + 1;
				len = 0;
			}

			return list.ToArray();
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : CreateMemoData</para>
		/// <para><br>  Content : メモデータを作成する</para>
		/// <para><br>Parameters  : List_string_t__t memos------メモリスト</para>
		/// </summary>
		private void CreateMemoData(List<string[]> memos)
		{
			byte[] tmp;
			Encoding encode = Encode.GetEncode(GetSegmentData((int)Key.CharCode).GetData(_isLittleEndian));
			byte[] titleData = new byte[0];
			byte[] itemData = new byte[0];
			SegmentData seg;
			int seek;

			byte[] endMarker = new byte[] { 0x00 };
			int len = 0;
			// Each title and item is encoded and followed by one 0x00 byte, the form GetMemoData
			// splits on. Every row must hold at least two strings.
			memos.ForEach(v => {
				tmp = encode.GetBytes(v[0]);
				len = titleData.Length;
				Array.Resize(ref titleData, len + tmp.Length + endMarker.Length);
				Array.Copy(tmp, 0, titleData, len, tmp.Length);
				Array.Copy(endMarker, 0, titleData, len + tmp.Length, endMarker.Length);

				tmp = encode.GetBytes(v[1]);
				len = itemData.Length;
				Array.Resize(ref itemData, len + tmp.Length + endMarker.Length);
				Array.Copy(tmp, 0, itemData, len, tmp.Length);
				Array.Copy(endMarker, 0, itemData, len + tmp.Length, endMarker.Length);
			});

			// タイトルIDサイズ
			tmp = BitConverterEx.GetBytes((ushort)(titleData.Length + 2), _isLittleEndian);
			seek = 0;
			seg = new SegmentData(tmp, ref seek, (int)Key.TitleSize, 2);
			ReplaceSegmentData((int)Key.TitleSize, seg);

			// タイトルテキスト
			seek = 0;
			seg = new SegmentData(titleData, ref seek, (int)Key.TitleText, titleData.Length);
			ReplaceSegmentData((int)Key.TitleText, seg);

			// データ項目名サイズ
			tmp = BitConverterEx.GetBytes((ushort)(itemData.Length + 2), _isLittleEndian);
			seek = 0;
			seg = new SegmentData(tmp, ref seek, (int)Key.ItemSize, 2);
			ReplaceSegmentData((int)Key.ItemSize, seg);

			// データ項目名テキスト
			seek = 0;
			seg = new SegmentData(itemData, ref seek, (int)Key.ItemText, itemData.Length);
			ReplaceSegmentData((int)Key.ItemText, seg);

			seek = 0;
			int size = 0;
			// The new segment length is the sum of every entry except the marker. It includes the
			// length field itself, as SetData expects when it adds 2 for the marker.
			foreach (SegmentData s in _dataList)
			{
				size += s.Key == (int)Key.Marker ? 0 : s.Size;
			}

			// APP5セグメント長
			tmp = BitConverterEx.GetBytes((ushort)size, _isLittleEndian);
			seg = new SegmentData(tmp, ref seek, (int)Key.Size, 2);
			ReplaceSegmentData((int)Key.Size, seg);
		}

		/// <summary>
		/// <para><br>Class name  : APP5Segment</para>
		/// <para><br>Method name : ReplaceSegmentData</para>
		/// <para><br>  Content : セグメントデータ内容を入替える</para>
		/// <para><br>Parameters  : int key------キー</para>
		/// <para><br>Parameters  : SegmentData data------データ</para>
		/// </summary>
		private void ReplaceSegmentData(int key, SegmentData data)
		{
			// The replacement keeps the old entry's position, so the order of entries is
			// unchanged.
			int i = GetSegmentDataIndex(key);

			_dataList.RemoveAt(i);
			_dataList.Insert(i, data);
		}

		/// <summary>
		/// These values name entries in the list, not byte offsets in the file.
		/// </summary>
		private enum Key
		{
			Marker = 0,
			Size = 1,
			Identifier = 2,
			ByteOrder = 3,
			MetaVersion = 4,
			SegmentNumber = 5,
			NextSegmentNumber = 6,
			DataOffset = 7,
			EntryNum = 8,
			CharCode = 9,
			TitleID = 10,
			TitleSize = 11,
			TitleText = 12,
			ItemID = 13,
			ItemSize = 14,
			ItemText = 15,
			RDataID = 16,
			RDataSize = 17,
			RDataText = 18,
			MultiMedia = 19,
			Dummy = 20
		}
	}
}
