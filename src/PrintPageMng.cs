/*
 * Lays out and draws printed pages from a list of MemoData entries, a fixed number of images per
 * page, for a print handler that calls DrawPrintPage once per page. Layout values are copied from
 * Settings.Default into a PropertyData snapshot when the object is built. The frame, file name,
 * date and memo toggles are read from Settings.Default each time an image is drawn. Each page
 * draws the header and footer first, which trim the margin rectangle, then splits the rest into
 * slots and fits each image, caption, date and memo into its slot. _imgIdx carries the list
 * position from one page to the next, so ClearImageIndex must run before printing again.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;
using RALVIRIX.ME1.exif;
using RALVIRIX.ME1.Properties;

namespace RALVIRIX.ME1.src
{
	/// <summary>
	/// 印刷ページ管理クラス
	/// </summary>
	class PrintPageMng
	{
		/// <summary>表示中の画像インデックス</summary>
		private int _imgIdx;
		/// <summary>印刷パラメータ</summary>
		private PropertyData _property;
		/// <summary>データリスト</summary>
		private readonly List<MemoData> _dataList;

		/// <summary>
		/// <para><br>Class name  : PrintPageMng</para>
		/// <para><br>Method name : PrintPageMng</para>
		/// <para><br>  Content : コンストラクタ</para>
		/// <para><br>Parameters  : List_MemoData-----------データリスト</para>
		/// </summary>
		public PrintPageMng(List<MemoData> dataList)
		{
			_dataList = dataList;
			// PropertyData is a struct, so _property holds its own copy of the values read here,
			// and they stay fixed for the life of this object.
			_property = new PropertyData();
			_property.ReadDefault();
		}

		/// <summary>
		/// <para><br>Class name  : PrintPageMng</para>
		/// <para><br>Method name : ClearImageIndex</para>
		/// <para><br>  Content : 画像インデックスをクリアする</para>
		/// </summary>
		public void ClearImageIndex()
		{
			// Restarts both the list position and the footer page number at the first entry.
			_imgIdx = 0;
		}

		/// <summary>
		/// <para><br>Class name  : PrintPageMng</para>
		/// <para><br>Method name : DrawPrintPage</para>
		/// <para><br>  Content : 印刷ページの描画</para>
		/// <para><br>Parameters  : PrintPageEventArgs e-----------印刷の描画イベント</para>
		/// <para><br>    Return  : true-----------次のページがある場合/false-----------次のページがない場合</para>
		/// </summary>
		public bool DrawPrintPage(PrintPageEventArgs e)
		{
			bool result = true;

			string title = _property.TitleName;
			int printImageNum = _property.PrintImageNum;
			// max is one past the last list index for this page; e.g. 3 per page and 7 entries
			// give indexes 0..2, then 3..5, then max 9, which is clamped to 7 so only index 6
			// prints.
			int max = _imgIdx + printImageNum;
			int printImageidx = 0;

			Rectangle rect = e.MarginBounds;
			// One slot and one memo origin per position on the page; printImageidx restarts at 0
			// each page while _imgIdx keeps counting through the list.
			Rectangle[] imgRect = new Rectangle[printImageNum];
			Point[] memoRect = new Point[printImageNum];

			// Header and footer must run before GetImageRect because each trims rect, and the
			// footer reads _imgIdx before the loop advances it.
			try
			{
				//ヘッダの描画
				DrawHeader(e.Graphics, ref rect, title);

				//フッタの描画
				DrawFooter(e.Graphics, ref rect);

				//描画の矩形を取得
				GetImageRect(rect, ref imgRect, ref memoRect);

				//最後の処理
				if (max >= _dataList.Count)
				{
					// Reaching exactly the list end also ends the job: with 6 entries and 3 per
					// page, the second page gives max 6 and returns false.
					max = _dataList.Count;

					result = false;
				}

				//1ページ分の印刷
				while (_imgIdx < max)
				{
					MemoData memoData = _dataList[_imgIdx];

					// 画像取得
					Image img;
					if (Common.isMovFile(memoData.FullPath))
					{
						img = MovMng.GetMovImage(memoData.FullPath);
						// A movie that yields no image prints the unknown icon instead.
						if (img == null)
						{
							img = Resources.unknown.ToBitmap();
						}
					}
					else
					{
						using (System.IO.FileStream fs = new System.IO.FileStream(memoData.FullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
						{
							try
							{
								// 描画の前にストリームを閉じるので、読み込んだ画像を複製して使う
								using (Image src = Image.FromStream(fs))
								{
									img = new Bitmap(src);
								}
							}
							catch (ArgumentException)
							{
								// Bytes that FromStream cannot read as an image raise
								// ArgumentException and are replaced by the unknown icon.
								img = Resources.unknown.ToBitmap();
							}
						}
					}

					//描画の矩形で画像をリサイズ
					Rectangle drawRect = AdjustImageSize(img, imgRect[printImageidx]);

					//1画像の描画
					e.Graphics.DrawImage(img, drawRect);
					// Released right after drawing; later steps only use drawRect.
					img.Dispose();

					//画像枠の描画
					if (Settings.Default.IsPrintFrame)
					{
						e.Graphics.DrawRectangle(Pens.Black, drawRect);
					}

					//ファイル名の描画
					string fileName = System.IO.Path.GetFileName(memoData.FullPath);
					Font font = new Font(_property.TitleFont.FontFamily, 10);
					SizeF fileSize = e.Graphics.MeasureString(fileName, font);
					// The name is centred under the image, 2 units below it; drawY is computed
					// even when the name is hidden because the date line is placed from it.
					float drawX = drawRect.X + (drawRect.Width - fileSize.Width) / 2;
					float drawY = drawRect.Y + drawRect.Height + 2;
					if (Settings.Default.IsPrintFileName)
					{
						e.Graphics.DrawString(fileName, font, Brushes.Black, drawX, drawY);
					}

					//撮影日時の描画
					if (Settings.Default.IsPrintMakeDate)
					{
						string date = string.Empty;
						if (Common.isMovFile(memoData.FullPath))
						{
							date = MovMng.GetDateTimeOriginal(memoData.FullPath);
						}
						else
						{
							date = ExifMng.GetDateTimeOriginal(memoData.FullPath).ToString();
						}
						if (date != null)
						{
							// Only the first ten characters print, right-aligned to the image edge
							// one line below the name row; shorter values print nothing.
							if(date.Length >= 10)
							{
								date = date.Substring(0,10);
								fileSize = e.Graphics.MeasureString(date, font);
								drawX = drawRect.X + drawRect.Width - fileSize.Width;
								drawY = drawY + fileSize.Height;
								e.Graphics.DrawString(date, font, Brushes.Black, drawX, drawY);
							}
						}
					}

					//メモの描画
					if (Settings.Default.IsPrintMemo)
					{
						Rectangle rectMemo = new Rectangle();
						// One image per page puts up to 20 memo rows over the image, bottom-left;
						// two or three per page put them in the memo column beside it, sized like
						// imgRect[0]; other counts print no memo.
						switch (printImageNum)
						{
							case 1:
								DrawMemo(e.Graphics, memoData.FullPath, drawRect, 20, 2, true);
								break;
							case 2:
								rectMemo = new Rectangle(memoRect[printImageidx].X, memoRect[printImageidx].Y, imgRect[0].Width, imgRect[0].Height);
								DrawMemo(e.Graphics, memoData.FullPath, rectMemo, 20, 0, false);
								break;
							case 3:
								rectMemo = new Rectangle(memoRect[printImageidx].X, memoRect[printImageidx].Y, imgRect[0].Width, imgRect[0].Height);
								DrawMemo(e.Graphics, memoData.FullPath, rectMemo, 20, 0, false);
								break;
							default:
								break;
						}
					}

					font.Dispose();
					_imgIdx++;
					printImageidx++;
				}
			}
			catch (OutOfMemoryException)
			{
				// An OutOfMemoryException anywhere on the page shows the print error and returns
				// false, so no further page is requested.
				MessageBox.Show(Resources.ERR_PRINT_MSG, Resources.ERR_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// <para><br>Class name : PrintPageMng</para>
		/// <para><br>Method name : GetImageRect</para>
		/// <para><br>  Content : イメージ矩形を取得</para>
		/// <para><br>Parameters  : Rectangle baseRect-----------描画基準矩形</para>
		/// <para><br>Parameters  : Rectangle[] imgRect-----------描画矩形</para>
		/// <para><br>Parameters  : Point[] memoPos-----------メモ描画座標</para>
		/// </summary>
		private void GetImageRect(Rectangle baseRect, ref Rectangle[] imgRect, ref Point[] memoPos)
		{
			Size offset = new Size(5, 5);
			int offsetFooter = 50;

			bool isPrintMemo = _property.IsPrintMemo;
			int printImageNum = _property.PrintImageNum;
			int x = baseRect.X + offset.Width;
			int y = baseRect.Y + offset.Height;
			int w = baseRect.Width - offset.Width * 2;
			// E.g. 900 units high with 3 per page gives h 300; each slot is 300 - 10 - 50 = 240
			// high at y + 5, y + 305 and y + 605, the 50 leaving room for the name and date lines.
			int h = baseRect.Height / printImageNum;

			// With two or three per page and memos on, images take the left half and memoPos
			// points 5 units past the slot's right edge.
			if(printImageNum == 2 || printImageNum == 3)
			{
				if (isPrintMemo)
				{
					w = w / 2;
				}
			}

			for (int i = 0; i < printImageNum; i++)
			{
				imgRect[i] = new Rectangle(x, y + offset.Height, w, h - (offset.Height * 2) - offsetFooter);
				memoPos[i] = new Point(x + w + offset.Width, y + offset.Height);

				y += h;
			}
		}

		/// <summary>
		/// <para><br>Class name : PrintPageMng</para>
		/// <para><br>Method name : DrawHeader</para>
		/// <para><br>  Content : 印刷ページのヘッダエリアの描画</para>
		/// <para><br>Parameters  : Graphics g-----------印刷データ描画先</para>
		/// <para><br>Parameters  : Rectangle baseRect-----------基準矩形</para>
		/// <para><br>Parameters  : string title-----------タイトル</para>
		/// </summary>
		private void DrawHeader(Graphics g, ref Rectangle baseRect, string title)
		{
			Font titleFont = _property.TitleFont;

			string date = DateTime.Today.ToShortDateString();

			bool isPrintTitle = _property.IsPrintTitle;
			bool isPrintDate = _property.IsPrintToday;
			int drawNextY = 0;

			if (isPrintTitle || isPrintDate)
			{
				if (isPrintTitle)
				{
					g.DrawString(title, titleFont, Brushes.Black, baseRect.X, baseRect.Y);
					drawNextY = (int)g.MeasureString(title, titleFont).Height;
				}
				if (isPrintDate)
				{
					SizeF sz = g.MeasureString(date, titleFont);
					g.DrawString(date, titleFont, Brushes.Black, baseRect.X + baseRect.Width - sz.Width, baseRect.Y);
					// When both are printed, drawNextY ends as the date's height.
					drawNextY = (int)sz.Height;
				}

				// E.g. text 20 high moves Y down by 25 and shrinks Height by 25 before drawing the
				// separator; with neither item printed rect is unchanged and no line is drawn.
				baseRect.Y = baseRect.Y + drawNextY + 5;
				baseRect.Height = baseRect.Height - (drawNextY + 5);

				g.DrawLine(Pens.Black, baseRect.X, baseRect.Y, baseRect.X + baseRect.Width, baseRect.Y);
			}
		}

		/// <summary>
		/// <para><br>Class name : PrintPageMng</para>
		/// <para><br>Method name : DrawFooter</para>
		/// <para><br>  Content : 印刷ページのフッタエリアの描画</para>
		/// <para><br>Parameters  : Graphics g-----------印刷データ描画先</para>
		/// <para><br>Parameters  : Rectangle baseRect-----------基準矩形</para>
		/// </summary>
		private void DrawFooter(Graphics g, ref Rectangle baseRect)
		{
			if (_property.IsPrintPageNo)
			{
				Font printFont = new Font(_property.TitleFont.FontFamily, 10);
				// _imgIdx 6 with 3 per page gives page 3.
				int page = _imgIdx / _property.PrintImageNum + 1;
				string text = "- " + page + " -";
				SizeF sz = g.MeasureString(text, printFont);

				int drawX = (int)(baseRect.X + (baseRect.Width - sz.Width) / 2);
				int drawY = (int)(baseRect.Y + baseRect.Height - sz.Height);

				g.DrawString(text, printFont, Brushes.Black, drawX, drawY);
				printFont.Dispose();

				// Only the height shrinks, so the slots end above the number.
				baseRect.Height = baseRect.Height - (int)sz.Height;
			}
		}

		/// <summary>
		/// <para><br>Class name : PrintPageMng</para>
		/// <para><br>Method name : DrawMemo</para>
		/// <para><br>  Content : 印刷ページのメモエリアの描画</para>
		/// <para><br>Parameters  : Graphics g-----------印刷データ描画先</para>
		/// <para><br>Parameters  : string fileName-----------ファイル名</para>
		/// <para><br>Parameters  : Rectangle drawArea-----------描画矩形</para>
		/// <para><br>Parameters  : int num-----------描画件数</para>
		/// <para><br>Parameters  : int align-----------描画座標(0:左上/1:右上/2:左下/3:右下)</para>
		/// <para><br>Parameters  : bool DrawOnImage-----------画像上に描画するかどうか</para>
		/// </summary>
		private void DrawMemo(Graphics g, string fileName, Rectangle drawArea, int num, int align, bool DrawOnImage)
		{
			Font printFont = new Font(_property.TitleFont.FontFamily, 10);
			SolidBrush textBrush;
			SolidBrush backBrush = new SolidBrush(Settings.Default.MemoBackColor);
			SolidBrush frameBrush = new SolidBrush(Settings.Default.MemoFrameColor);
			int margin = 10; //余白
			int offset = 0;

			//描画パラメータ
			float h = 0;
			float itemWidth = 0;
			float memoWidth = 0;
			Point point = new Point();
			Rectangle back = new Rectangle();

			// Over an image the text uses the memo colour; beside it text is black, rows get 3
			// extra units of spacing and an underline.
			if (DrawOnImage)
			{
				textBrush = new SolidBrush(_property.MemoTextColor);
			}
			else
			{
				textBrush = new SolidBrush(Color.Black);
				offset = 3;
			}

			List<string[]> memoData = null;
			if (Common.isMovFile(fileName))
			{
				memoData = MovMng.GetMemo(fileName);
			}
			else
			{
				memoData = JpegMng.GetMemo(fileName);
			}

			if (memoData == null)
			{
				return;
			}

			if (memoData.Count < num)
			{
				num = memoData.Count;
			}

			//最大矩形を取得(エリア溢れ回避)
			int i;
			// Measures the widest title (its trailing space separates the columns), the widest
			// content and the running height; once that height passes the area, num becomes i and
			// that row and all later ones are dropped.
			for (i = 0; i < num; i++)
			{
				SizeF sz = g.MeasureString(memoData[i][0] + " ", printFont);
				if (sz.Width > itemWidth)
				{
					itemWidth = sz.Width;
				}
				sz = g.MeasureString(memoData[i][1], printFont);
				if (sz.Width > memoWidth)
				{
					memoWidth = sz.Width;
				}
				h += (int)g.MeasureString(memoData[i][0] + memoData[i][1], printFont).Height + offset;
				if (h > drawArea.Height)
				{
					num = i;
					break;
				}
			}

			// Places the block of size itemWidth + memoWidth by h at a corner: 0 top-left, 1
			// top-right, 2 bottom-left, 3 bottom-right; other values use the origin.
			switch (align)
			{
				case 0:
					{
						point.X = drawArea.X;
						point.Y = drawArea.Y;
					}
					break;
				case 1:
					{
						point.X = drawArea.X + drawArea.Width - (int)(itemWidth + memoWidth);
						point.Y = drawArea.Y;
					}
					break;
				case 2:
					{
						point.X = drawArea.X;
						point.Y = drawArea.Y + drawArea.Height - (int)h;
					}
					break;
				case 3:
					{
						point.X = drawArea.X + drawArea.Width - (int)(itemWidth + memoWidth);
						point.Y = drawArea.Y + drawArea.Height - (int)h;
					}
					break;
				default:
					{
						point.X = 0;
						point.Y = 0;
					}
					break;
			}

			// Over an image the block moves 10 in from the side and 20 up; e.g. bottom-left with
			// area bottom 500 and h 60 gives Y 440, then 420.
			if (DrawOnImage)
			{
				if (align == 2)
				{
					point.X += margin;
				}
				else
				{
					point.X -= margin;
				}
				point.Y -= margin;
				point.Y -= margin;
			}

			back.X = point.X;
			back.Y = point.Y;
			back.Width = (int)(itemWidth + memoWidth);
			back.Height = (int)h;

			// Text starts 2 units inside the background rectangle.
			point.X += 2;
			point.Y += 2;

			if (DrawOnImage)
			{
				if (!_property.IsTransparent)
				{
					g.FillRectangle(backBrush, back);
				}
			}

			for (i = 0; i < num; i++)
			{
				g.DrawString(memoData[i][0], printFont, textBrush, point);
				// The content column starts at itemWidth so all rows line up.
				g.DrawString(memoData[i][1], printFont, textBrush, point.X + itemWidth, point.Y);

				float sizeY = g.MeasureString(memoData[i][0] + memoData[i][1], printFont).Height;
				if (!DrawOnImage)
				{
					if (sizeY > 0)
					{
						g.DrawLine(new Pen(textBrush), point.X, point.Y + sizeY - 1, point.X + drawArea.Width, point.Y + sizeY - 1);
					}
				}

				point.Y += (int)sizeY + offset;
			}
			if (DrawOnImage)
			{
				if (_property.IsPrintMemoFrame)
				{
					g.DrawRectangle(new Pen(frameBrush), back);
				}
			}
		}

		/// <summary>
		/// <para><br>Class name : PrintPageMng</para>
		/// <para><br>Method name : AdjustImageSize</para>
		/// <para><br>  Content : 矩形に応じた描画用イメージを作成する</para>
		/// <para><br>Parameters  : Image img-----------オリジナルイメージ情報</para>
		/// <para><br>Parameters  : Rectangle rect-----------矩形</para>
		/// </summary>
		private Rectangle AdjustImageSize(Image img, Rectangle rect)
		{
			float rate;
			int x;
			int y;
			int w;
			int h;

			// Keeps the aspect ratio: width ratio first, height ratio if the height overflows;
			// e.g. 4000x3000 in 800x500 gives 0.2, height 600 > 500, so 0.1667, 666x500, x shifted
			// 67.
			rate = (float)rect.Width / img.Width;
			if ((int)(img.Height * rate) > rect.Height)
			{
				rate = (float)rect.Height / img.Height;
			}

			w = (int)(img.Width * rate);
			h = (int)(img.Height * rate);

			x = rect.X;
			y = rect.Y;

			x += (rect.Width - w) / 2;
			// With several per page images sit at the top of their slot so captions follow
			// directly.
			if(_property.PrintImageNum ==1)
			{
				y += (rect.Height - h) / 2;
			}

			return new Rectangle(x,y, w, h);
		}
	}
}
