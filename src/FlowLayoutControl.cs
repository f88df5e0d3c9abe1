/*
 * Shows a scrollable grid of thumbnail items taken from the shared ThumbItemMng. Draw works out
 * where each item goes, draws the visible ones into a fresh off-screen bitmap, and swaps that
 * bitmap into _buffer under _bufferLock; OnPaint then copies _buffer to the screen. Visible items
 * that are not yet loaded are marked Lock and handed to one background thread. That thread draws
 * their thumbnails into the same bitmap and asks the UI thread to repaint after each one. Every
 * Draw first stops and joins the previous loader, so a new loader starts only after the old one
 * has ended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RALVIRIX.ME1.src
{
    /// <summary>
    /// サムネイル一覧パネル。ThumbItemを行に並べて描画し、サムネイルは別スレッドで読み込む
    /// </summary>
    public class FlowLayoutControl : UserControl
    {
        #region フィールドの定義
        /// <summary>
        /// 1アイテムの大きさ(ThumbItemの枠組み＋マージン)．
        /// </summary>
        private readonly Size _itemSize = new Size(174, 224);

        /// <summary>
        /// Shared item list; an item's index here is its position in the grid, filled row by row.
        /// </summary>
        private ThumbItemMng _thumbItemMng = ThumbItemMng.GetInstance();

        /// <summary>
        /// Docked on the right, so its width is taken out of the drawing width; its Value is the
        /// pixel offset of the top of the view.
        /// </summary>
        private VScrollBar _scrollBar = new VScrollBar();

        /// <summary>
        /// 描画先のバックバッファ．OnPaintで表示する．
        /// </summary>
        private Bitmap _buffer;

        /// <summary>
        /// サムネイル読込スレッド．
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// Set by the UI thread to tell LoadThumbnail to stop drawing; volatile so the loader sees
        /// the change without taking a lock.
        /// </summary>
        private volatile bool _isStop;

        /// <summary>
        /// Guards _buffer and any drawing into the loader's bitmap, so OnPaint never copies a
        /// bitmap while it is being drawn or disposed.
        /// </summary>
        private readonly object _bufferLock = new object();
        #endregion

        #region コンストラクタ
        public FlowLayoutControl()
        {
            // Double buffering keeps the copy of the back buffer in OnPaint from flickering.
            this.DoubleBuffered = true;
            this._scrollBar.Dock = DockStyle.Right;
            // Scrolling only needs a redraw, because Draw reads the scroll bar's Value as the top
            // offset.
            this._scrollBar.Scroll += delegate { this.Draw(); };
            this.Controls.Add(this._scrollBar);
        }
        #endregion

        #region [+] Draw
        /// <summary>
        /// 全アイテムを配置して描画し，表示中で未読込のアイテムの読込を開始する．
        /// </summary>
        public void Draw()
        {
            // The loader must have ended before the old buffer is disposed below, or it could
            // still be drawing into that buffer.
            this.StopThread();

            // Width and height are kept at least 1 because a Bitmap cannot have a zero size, for
            // example while the control is minimized.
            int width = Math.Max(1, this.ClientSize.Width - this._scrollBar.Width);
            int height = Math.Max(1, this.ClientSize.Height);
            // Keeps at least one column even when the control is narrower than one item; a 683 px
            // drawing width gives 683 / 174 = 3 columns.
            int columns = Math.Max(1, width / this._itemSize.Width);
            int count = this._thumbItemMng.GetItemCount();
            // Ceiling division: 10 items in 3 columns gives (10 + 2) / 3 = 4 rows, and 0 items
            // gives 0 rows.
            int rows = (count + columns - 1) / columns;

            //スクロール範囲
            this._scrollBar.Maximum = Math.Max(0, rows * this._itemSize.Height - 1);
            // Maximum is the content height minus one and LargeChange is the view height, so the
            // largest reachable Value is the content height minus the view height.
            this._scrollBar.LargeChange = height;
            this._scrollBar.SmallChange = this._itemSize.Height / 4;
            // Scrolling is only enabled when the rows are taller than the view; 4 rows are 896 px,
            // so a 600 px view enables it.
            this._scrollBar.Enabled = (height < rows * this._itemSize.Height);
            // Clamps a stale Value in case the content has shrunk; with 896 px of content and a
            // 600 px view, a Value of 400 is cut to 296.
            int top = this._scrollBar.Enabled ? Math.Min(this._scrollBar.Value, rows * this._itemSize.Height - height) : 0;

            List<ThumbItem> loadList = new List<ThumbItem>();
            Bitmap buffer = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(buffer))
            {
                g.Clear(this.BackColor);
                for (int i = 0; i < count; i++)
                {
                    ThumbItem item = this._thumbItemMng.GetItem(i);
                    // Row-major placement shifted up by the scroll offset; with 3 columns, item 4
                    // lands at (174, 224 - top).
                    Point pos = new Point((i % columns) * this._itemSize.Width, (i / columns) * this._itemSize.Height - top);

                    // Skips items that lie wholly above or wholly below the view; an item that
                    // shows only in part is still drawn.
                    if (pos.Y + this._itemSize.Height <= 0 || height <= pos.Y)
                    {
                        //表示しないサムネイル
                        item.SetIsLoadFalse();
                        continue;
                    }

                    item.Draw(g, pos, this.Font);
                    if (item.IsLoad == false)
                    {
                        // Lock stays true until the loader has passed this item, even if the
                        // loader is told to stop first.
                        item.Lock = true;
                        loadList.Add(item);
                    }
                }
            }

            // The swap happens under the lock so that OnPaint cannot draw a bitmap that has
            // already been disposed.
            lock (this._bufferLock)
            {
                if (this._buffer != null)
                {
                    this._buffer.Dispose();
                }
                this._buffer = buffer;
            }
            this.Invalidate();

            // Cleared only after StopThread has joined the previous loader, so that loader cannot
            // miss its stop request.
            this._isStop = false;
            // The loader holds this bitmap directly, so it keeps drawing into this buffer even
            // after a later Draw has replaced _buffer.
            this._thread = new Thread(() => this.LoadThumbnail(loadList, buffer));
            // A background thread does not keep the process alive after the window closes.
            this._thread.IsBackground = true;
            this._thread.Start();
        }
        #endregion

        #region [+] StopDraw
        /// <summary>
        /// 読込を止め，終わるのを待ってから callback を別スレッドで呼ぶ．
        /// </summary>
        /// <param name="callback"></param>
        public void StopDraw(Notify callback)
        {
            // The current loader is captured before the flag is set, so the waiting thread joins
            // that loader.
            Thread thread = this._thread;
            // There is no join here, so the caller is not blocked; the wait happens on the new
            // thread instead.
            this._isStop = true;

            new Thread(() =>
            {
                if (thread != null)
                {
                    thread.Join();
                }
                // callback runs on the worker thread, not the UI thread, and it also runs when no
                // loader was ever started.
                callback();
            }).Start();
        }
        #endregion

        #region [-] LoadThumbnail / StopThread
        /// <summary>
        /// サムネイル読込スレッド．
        /// </summary>
        private void LoadThumbnail(List<ThumbItem> loadList, Bitmap buffer)
        {
            // Every item is walked even after a stop, so that each item's Lock flag gets cleared.
            foreach (ThumbItem item in loadList)
            {
                if (this._isStop == false)
                {
                    lock (this._bufferLock)
                    {
                        using (Graphics g = Graphics.FromImage(buffer))
                        {
                            item.DrawThumbAndIcon(g);
                        }
                    }
                    try
                    {
                        // BeginInvoke posts the repaint without waiting for it; a waiting call
                        // would block while the UI thread sits in StopThread's Join.
                        this.BeginInvoke(new MethodInvoker(this.Invalidate));
                    }
                    catch (InvalidOperationException)
                    {
                        // 閉じた後は描画しない
                    }
                }
                item.Lock = false;
            }
        }

        /// <summary>
        /// Blocks the caller until the loader ends; the loader finishes the item it is drawing,
        /// then skips the rest of its list.
        /// </summary>
        private void StopThread()
        {
            this._isStop = true;
            if (this._thread != null)
            {
                this._thread.Join();
            }
        }
        #endregion

        #region イベント
        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this._bufferLock)
            {
                if (this._buffer != null)
                {
                    e.Graphics.DrawImage(this._buffer, 0, 0);
                }
            }
            base.OnPaint(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (this._scrollBar.Enabled)
            {
                // Delta is subtracted, so turning the wheel forward (positive Delta) moves the
                // view up.
                int value = this._scrollBar.Value - e.Delta;
                // Clamps Value to the range from 0 to Maximum - LargeChange + 1; with Maximum 895
                // and LargeChange 600, the upper end is 296.
                this._scrollBar.Value = Math.Max(0, Math.Min(value, this._scrollBar.Maximum - this._scrollBar.LargeChange + 1));
                this.Draw();
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// クリックしたアイテムを選択する．GPS・メモアイコンではその画面を開く．
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Each item tests the click point itself; the first item whose info has bit 1 set is
            // handled, and then the loop stops.
            for (int i = 0; i < this._thumbItemMng.GetItemCount(); i++)
            {
                ThumbItem item = this._thumbItemMng.GetItem(i);
                int info = item.GetItemInfo(e.Location);
                if ((info & 1) == 0)
                {
                    continue;
                }

                // Bit 4 opens the GPS dialog only when the item has GPS info; otherwise the click
                // falls through to the memo check and then to selection.
                if ((info & 4) != 0 && item.Data.HasGpsInfo)
                {
                    using (GpsInfoForm form = new GpsInfoForm(item.Data.FullPath))
                    {
                        form.ShowDialog(this);
                    }
                }
                else if ((info & 8) != 0 && 0 < item.Data.EntryNum)
                {
                    using (MemoEditForm form = new MemoEditForm(item.Data))
                    {
                        form.ShowDialog(this);
                    }
                    //保存したメモを読み直す
                    item.SetIsLoadFalse();
                }
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // Ctrl+click toggles only this item and leaves the other items' selection as
                    // it is.
                    this._thumbItemMng.SetSelectState(i, !item.IsSelected);
                }
                else
                {
                    // A plain click calls ClearFocus first and then selects this item.
                    this._thumbItemMng.ClearFocus();
                    this._thumbItemMng.SetSelectState(i, true);
                }
                // The redraw shows the change, and Draw starts loading again for any visible item
                // that is not loaded.
                this.Draw();
                break;
            }
        }
        #endregion
    }
}
