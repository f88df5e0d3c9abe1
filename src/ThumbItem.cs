/*
 * Holds one media file's memo data and cached thumbnail and paints them as a fixed-size cell: a
 * frame, a thumbnail area, a centred file name cut to fit, and three status icons. Draw first lays
 * out every rectangle from the cell origin and then paints. DrawThumbnail loads the bitmap lazily
 * and keeps it until SetIsLoadFalse clears the load flag. DrawThumbAndIcon rereads memo data while
 * unloaded and repaints only the image and icons, so it depends on rectangles left by an earlier
 * Draw. GetItemInfo hit-tests a point against the same rectangles, so its answer reflects the last
 * drawn position.
 */
using System;
using System.Drawing;
using System.IO;
using RALVIRIX.ME1.exif;
using RALVIRIX.ME1.Properties;

namespace RALVIRIX.ME1.src
{
    #region [*] ThumbItem class

    public class ThumbItem
    {
        private bool _lock;
        /// <summary>
        /// Plain flag; within this class it is only ever cleared, at the end of DrawThumbAndIcon.
        /// </summary>
        public bool Lock
        {
            get { return _lock; }
            set { _lock = value; }
        }

        /// <summary>
        /// カメラメモ1用のメモ情報．
        /// </summary>
        private MemoData _data = new MemoData();
        /// <summary>
        /// DrawThumbAndIcon replaces this object wholesale while unloaded; its FullPath picks both
        /// the loader (MOV or not) and the file that is read.
        /// </summary>
        public MemoData Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Bitmap owned by this item, null until the first load; DrawThumbnail disposes it before
        /// loading a replacement.
        /// </summary>
        private Bitmap _thumbnail = null;


        private bool _isSelected = false;
        /// <summary>
        /// サムネイルの選択状態を保持する．
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }


        /// <summary>
        /// Set true by DrawThumbnail when a load attempt completes, even one that produced no
        /// image, and cleared only by SetIsLoadFalse.
        /// </summary>
        private bool _isLoad = false;
        /// <summary>
        /// サムネイルコントロールの読込状態を判断する．
        /// </summary>
        public bool IsLoad
        {
            get { return _isLoad; }
        }


        /// <summary>
        /// サムネイルの読込状態を解除する．
        /// ページ遷移時に，表示しないサムネイルをFalseに設定する．
        /// </summary>
        public void SetIsLoadFalse()
        {
            // After this, the next DrawThumbnail disposes and reloads the bitmap and the next
            // DrawThumbAndIcon rereads memo data; until then Draw shows only the gray placeholder.
            _isLoad = false;
        }


        #region [+] Draw
        /// <summary>
        /// 1Mediaの描画を行う．
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pos"></param>
        /// <param name="font"></param>
        public void Draw(Graphics g, Point pos, Font font)
        {
            Brush baseBrush = Brushes.White;
            string strFileName = Path.GetFileName(Data.FullPath);

            //描画位置の算出
            SetDrawPosition(pos);
            // Must come after SetDrawPosition, because centring uses the new _fileNameRect
            // coordinates; it may also shorten strFileName so it fits.
            Point drawFileNamePos = GetFileNameDrawPos(g, font, ref strFileName);

            if (_isSelected == true)
            {
                baseBrush = Brushes.Pink;
            }

            //枠組み，サムネイル画像の領域
            g.FillRectangle(baseBrush, _baseRect);
            g.FillRectangle(Brushes.LightGray, _thumbRect);

            // While unloaded the gray area stays as a placeholder; the bitmap is painted only once
            // a load has happened.
            if (_isLoad == true)
            {
                DrawThumbnail(g);
            }

            //ファイル名
            g.FillRectangle(Brushes.White, _fileNameRect);
            g.DrawString(strFileName, font, Brushes.Black, drawFileNamePos);

            //アイコン
            DrawIcon(g);
        }
        #endregion

        #region [+] DrawThumbAndIcon
        /// <summary>
        /// Does not call SetDrawPosition: the image and icons go into the rectangles from the last
        /// Draw, so Draw must have run first for them to land inside the cell.
        /// </summary>
        public void DrawThumbAndIcon(Graphics g)
        {
            #region 情報をLoad
            //読込
            if (_isLoad == false)
            {
                // Memo data is fetched only while unloaded, and the returned object replaces Data
                // entirely, including the FullPath that later loads use.
                if (Common.isMovFile(Data.FullPath) == true)
                {
                    _data = MovMng.GetMemoData(Data.FullPath);
                }
                else
                {
                    _data = JpegMng.GetMemoData(Data.FullPath);
                }
            }
            #endregion

            DrawThumbnail(g);
            DrawIcon(g);
            _lock = false;
        }
        #endregion

        #region [+] GetItemInfo
        /// <summary>
        /// posがどのエリアにあるかを判断する．
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public int GetItemInfo(Point pos)
        {
            // Each region adds its own bit: frame 1, thumbnail 2, GPS icon 4, memo icon 8, clip
            // icon 16. With the layout from SetDrawPosition for origin (0,0), point (125,195) lies
            // in the frame and the GPS icon but below the thumbnail, giving 1 + 4 = 5. A point
            // outside every rectangle gives 0.
            int info = 0;

            if (OnEnter(_baseRect, pos) == true)
            {
                info += 1;
            }
            if (OnEnter(_thumbRect, pos) == true)
            {
                info += 2;
            }
            if (OnEnter(_gpsIconRect, pos) == true)
            {
                info += 4;
            }
            if (OnEnter(_memoIconRect, pos) == true)
            {
                info += 8;
            }
            if (OnEnter(_clipIconRect, pos) == true)
            {
                info += 16;
            }
            return info;

        }
        #endregion

        #region [-] DrawThumbnail / DrawIcon
        /// <summary>
        /// サムネイルを描画する．
        /// </summary>
        /// <param name="g"></param>
        private void DrawThumbnail(Graphics g)
        {
            try
            {
                // Reload when nothing is cached or the load flag was cleared; otherwise the cached
                // bitmap is reused and only redrawn.
                if ((_thumbnail == null) || (_isLoad == false))
                {
                    // 読み直す前に前のサムネイルを破棄する
                    if (_thumbnail != null)
                    {
                        _thumbnail.Dispose();
                    }

                    // サムネイル取得（1回目呼び出し時のみ処理を呼ぶ）
                    if (Common.isMovFile(Data.FullPath) == true)
                    {
                        // Loaders receive the thumbnail box size, 150x150 with the default field
                        // values, as the target size.
                        _thumbnail = MovMng.GetThumbnail(Data.FullPath, _thumbRect.Size);
                    }
                    else
                    {
                        _thumbnail = ExifMng.GetThumbnail(Data.FullPath, _thumbRect.Size);
                    }

                    // Fallback decodes the whole file; a format it cannot decode gets the unknown
                    // resource icon, while an IO failure leaves _thumbnail null.
                    if (_thumbnail == null) // サムネイルが取得できなかった場合
                    {
                        FileStream fs = null;
                        try
                        {
                            using (fs = new FileStream(this._data.FullPath, FileMode.Open, FileAccess.Read))
                            {
                                try
                                {
                                    // ストリームを閉じた後も描画できるように複製する
                                    using (Image image = Image.FromStream(fs))
                                    {
                                        _thumbnail = new Bitmap(image);
                                    }
                                }
                                catch (ArgumentException e)
                                {
                                    // Bitmap以外のファイル形式を開こうとした時の対応
                                    _thumbnail = Resources.unknown.ToBitmap();
                                }
                            }
                        }
                        catch (IOException e)
                        {
                            // 操作の実行中にIOエラーが発生
                        }
                        finally
                        {
                            if (fs != null)
                            {
                                fs.Close();
                            }
                        }
                    }
                    // Marked loaded even after a failed fallback; a null bitmap still triggers a
                    // retry on the next call through the null test above.
                    _isLoad = true;
                }
                // Scaled to fit _thumbRect with its aspect ratio kept and centred along the spare
                // axis (see AdjustImageRect).
                g.DrawImage(_thumbnail, AdjustImageRect(_thumbRect, _thumbnail.Width, _thumbnail.Height));

            }
            catch (InvalidOperationException ex)
            {
                // もし，_thumbnailをusingに含めると，その中での使用しか保障されないから，
                // DrawThumbnail出の利用が保障されない．
                // InvalidOperationExceptionは，破棄したインスタンスにRectangleを渡している時に発生する．
            }
            catch (NullReferenceException ex)
            {
                // 更新対象のメモデータが見つからない時にスローされる．
            }
        }

        /// <summary>
        /// アイコンを描画する．
        /// </summary>
        /// <param name="g"></param>
        private void DrawIcon(Graphics g)
        {
            //GPSアイコン
            Image iconGps = Resources.GPS_f;
            // The memo resource is an Icon rather than an Image, which is why it is drawn with
            // DrawIcon below.
            Icon iconMemo = Resources.memo_f;
            Image iconClip = Resources.clip_f;

            // Each icon switches from its _f resource to its _t resource when the matching Data
            // flag is true, and is drawn into the rectangle that SetDrawPosition computed.
            if (true == Data.HasClipInfo)
            {
                iconClip = Resources.clip_t;
            }
            g.DrawImage(iconClip, _clipIconRect);

            if (true == Data.HasGpsInfo)
            {
                iconGps = Resources.GPS_t;
            }
            g.DrawImage(iconGps, _gpsIconRect);

            if (true == Data.HasMemoInfo)
            {
                iconMemo = Resources.memo_t;
            }
            g.DrawIcon(iconMemo, _memoIconRect);
        }
        #endregion

        #region [-] SetDrawPosition
        /// <summary>
        /// 描画に必要な全情報をセットする．
        /// </summary>
        /// <param name="pos"></param>
        private void SetDrawPosition(Point pos)
        {
            //枠組みの座標
            _baseRect.X = pos.X + _margin.X;
            _baseRect.Y = pos.Y + _margin.Y;

            //サムネイルの座標
            _thumbRect.X = pos.X + (_baseRect.Width - _thumbRect.Width) / 2;
            // Thumbnail X is centred from pos, not from _baseRect.X, so the margin moves only the
            // frame: for pos (0,0) the frame starts at (2,2) and the thumbnail at (10,10).
            _thumbRect.Y = pos.Y + 10;

            //ファイル名の座標
            _fileNameRect.X = _thumbRect.X;
            // The file name label sits directly under the thumbnail with the same left edge, at y
            // 160 for pos (0,0).
            _fileNameRect.Y = _thumbRect.Y + _thumbRect.Height;

            //クリップ情報の座標
            _clipIconRect.X = _thumbRect.X + _thumbRect.Width - 64;
            // All three icons share one row 30 px below the thumbnail, placed 64, 40 and 16 px
            // left of its right edge. For pos (0,0) that gives clip x 96, GPS x 120 and memo x
            // 144, each at y 190 and 17 px square, so they do not overlap.
            _clipIconRect.Y = _thumbRect.Y + _thumbRect.Height + 30;

            //GPSアイコンの座標
            _gpsIconRect.X = _thumbRect.X + _thumbRect.Width - 40;
            _gpsIconRect.Y = _thumbRect.Y + _thumbRect.Height + 30;

            //MEMOアイコンの座標
            _memoIconRect.X = _thumbRect.X + _thumbRect.Width - 16;
            _memoIconRect.Y = _thumbRect.Y + _thumbRect.Height + 30;
        }
        #endregion

        #region [-] OnEnter
        /// <summary>
        /// ポインタposが矩形領域にいるかどうかを判断する
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        private bool OnEnter(Rectangle rect, Point pos)
        {
            bool ret = false;

            // Strict comparisons exclude the border: for a rectangle at x 10 with width 150, x 10
            // and x 160 are outside and 11 to 159 are inside.
            if ((rect.X < pos.X) && (pos.X < (rect.X + rect.Width)) &&
                (rect.Y < pos.Y) && (pos.Y < (rect.Y + rect.Height)))
            {
                ret = true;
            }

            return ret;
        }
        #endregion

        #region [-] AdjustImageRect
        /// <summary>
        /// 3:2の画像を4:3に合わせる．
        /// </summary>
        /// <returns></returns>
        private Rectangle AdjustImageRect(Rectangle baseRect, int width, int height)
        {
            // Scales uniformly by the smaller ratio so the whole image fits, then centres along
            // the spare axis. Example: a 150x150 box and a 160x120 image give magW 0.9375 < magH
            // 1.25, so the result is 150x112 (112.5 truncated), at the box's left edge and (150 -
            // 112) / 2 = 19 px down. Equal ratios take the else branch.
            Rectangle retRect = new Rectangle();
            float magW = (float)(baseRect.Width) / width;
            float magH = (float)(baseRect.Height) / height;

            if (magW < magH)
            {   //横幅が枠組より大きい場合
                retRect.Width = (int)(magW * width);
                retRect.Height = (int)(magW * height);
                retRect.X = baseRect.X;
                retRect.Y = baseRect.Y + (baseRect.Height - retRect.Height) / 2;
            }
            else
            {   //縦幅が枠組より大きい場合
                retRect.Width = (int)(magH * width);
                retRect.Height = (int)(magH * height);
                retRect.X = baseRect.X + (baseRect.Width - retRect.Width) / 2;
                retRect.Y = baseRect.Y;
            }
            return retRect;
        }
        #endregion

        #region [-] GetImagePosition
        private Point GetImagePosition(Rectangle baseRect, Size imageSize)
        {
            // Centres imageSize in baseRect: a 150-wide box with a 100-wide image gives X + 25,
            // and a larger image gives negative offsets.
            Point retPos = new Point
            {
                X = baseRect.X + (baseRect.Width - imageSize.Width) / 2,
                Y = baseRect.Y + (baseRect.Height - imageSize.Height) / 2
            };
            return retPos;
        }
        #endregion

        #region [-] GetFileNameDrawPos
        /// <summary>
        /// ファイル名をフォルダ枠の中央に入るように座標を取得する．
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        private Point GetFileNameDrawPos(Graphics g, Font font, ref string str)
        {
            // Stays (0, 0), and str stays unchanged, when the name is empty.
            Point drawPosition = new Point(0, 0);
            string tmpStr = str;
            int length = str.Length;

            SizeF textSize = g.MeasureString(tmpStr, font);

            //文字列が存在する場合処理を実施（無いと例外が発生する）
            if (str.Length > 0)
            {
                // Drops one trailing character per pass and re-measures until the text is no wider
                // than _fileNameRect (150 px); no ellipsis is added.
                while (this._fileNameRect.Width < textSize.Width)
                {
                    // 矩形領域より文字列のサイズが大きいなら
                    tmpStr = str.Substring(0, --length);
                    textSize = g.MeasureString(tmpStr, font);
                }
                // Centres the measured, possibly shortened text in the label, truncating sizes to
                // whole pixels.
                drawPosition.X = _fileNameRect.X + (_fileNameRect.Width - (int)textSize.Width) / 2;
                drawPosition.Y = _fileNameRect.Y + (_fileNameRect.Height - (int)textSize.Height) / 2;

                //文字列の切り替え
                str = tmpStr;
            }

            return drawPosition;
        }
        #endregion

        #region [-] フィールドの定義

        /// <summary>
        /// 配置情報に伴う大きさ調整のためのマージン．
        /// </summary>
        private readonly Point _margin = new Point(2, 2);
        /// <summary>
        /// サムネイル表示にかかる枠組み．
        /// </summary>
        private Rectangle _baseRect = new Rectangle(0, 0, 170, 220);
        /// <summary>
        /// サムネイル表示位置．
        /// </summary>
        private Rectangle _thumbRect = new Rectangle(0, 10, 150, 150);
        /// <summary>
        /// GPSアイコンの表示位置．
        /// </summary>
        private Rectangle _gpsIconRect = new Rectangle(0, 0, 17, 17);
        /// <summary>
        /// clip情報アイコンの表示位置．
        /// </summary>
        private Rectangle _clipIconRect = new Rectangle(0, 0, 17, 17);
        /// <summary>
        /// MEMOアイコンの表示位置．
        /// </summary>
        private Rectangle _memoIconRect = new Rectangle(0, 0, 17, 17);
        /// <summary>
        /// ファイル名の表示位置．
        /// </summary>
        private Rectangle _fileNameRect = new Rectangle(0, 0, 150, 20);
        #endregion
    }
    #endregion

}
