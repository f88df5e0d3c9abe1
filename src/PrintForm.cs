/*
 * Lets the user edit print settings held in a PropertyData object, preview the caller's
 * PrintDocument and print it. The constructor builds the controls, runs Init to load settings into
 * them, then stores the caller's callback and document and attaches the document to the preview
 * control. InitConponentState copies settings from _data into the controls, and SaveProperties
 * copies them back and calls WriteData; both OK and Apply go through SaveProperties. The callback
 * runs before printing and after applying. The preview's Prev and Next buttons move StartPage
 * within a page count taken from the number of selected thumbnails and the images per page, and
 * closing the form disposes the document passed in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using RALVIRIX.ME1.src;

namespace RALVIRIX.ME1.src
{
    public partial class PrintForm : Form
    {
        /// <summary>画像データ管理クラスのインスタンス</summary>
        private ThumbItemMng _thumbItemMng = ThumbItemMng.GetInstance();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pDoc">PrintDocument</param>
        /// <param name="callBackMethod">コンストラクタを呼び出すフォームのメソッド</param>
        public PrintForm(PrintDocument pDoc, Notify callBackMethod)
        {
            // InitializeComponent must run first, because Init reads and sets the controls it
            // creates.
            InitializeComponent();
            
            // Init runs before the callback and document are stored, so nothing it calls may use
            // CreatePrintPage or _printDocument.
            Init();

            CreatePrintPage = callBackMethod;
            _printDocument = pDoc;

            // Once the document is attached, the preview control renders its pages from that
            // document.
            ppcPrintPreview.Document = _printDocument;
        }
    
        /// <summary>
        /// 初期化処理を実行します
        /// </summary>
        private void Init()
        {
            // Loads the stored settings into _data before they are copied into the controls.
            _data.ReadDefault();
            // The font name is not set here because the font list is still empty; it is selected
            // below once the list is filled.
            this.InitConponentState();

            // システムにインストールされているフォント名を取得しコンボボックスにセットする
            System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
            // Only families with a regular style are listed, because SaveProperties builds the
            // title font from just a name and a size, which gives the regular style.
            foreach (FontFamily font in fonts.Families)
            {
                if (font.IsStyleAvailable(FontStyle.Regular))
                {
                    this.cmbFontName.Items.Add(font.Name);
                }
            }

			// IndexOf returns -1 for a saved font that is not installed, and in that case the
			// first listed font is selected.
			this.cmbFontName.SelectedIndex = (0 <= this.cmbFontName.Items.IndexOf(_data.TitleFont.Name))
												? this.cmbFontName.Items.IndexOf(_data.TitleFont.Name) : 0;

			// The size is matched as text against the fixed size items, so a saved size whose
			// ToString text is not one of them falls back to the first item.
			this.cmbFontSize.SelectedIndex = (0 <= this.cmbFontSize.Items.IndexOf(_data.TitleFont.Size.ToString()))
												? this.cmbFontSize.Items.IndexOf(_data.TitleFont.Size.ToString()) : 0;

            // Writes the settings back as loaded, before the user changes anything.
            _data.WriteData();

            // The count of selected thumbnails comes from the shared ThumbItemMng instance, so it
            // reflects the selection made outside this form.
            int selectCount = _thumbItemMng.GetSelectedFiles().Length;
            // PrintImageNum must not be 0, or this division throws. Example: 7 images at 4 per
            // page give (7 + 3) / 4 = 2 pages, and 8 images give 2 pages too.
            _printPageNum = (selectCount + _data.PrintImageNum - 1) / _data.PrintImageNum;


            // These run after the controls hold the loaded values, so visibility and enabled
            // states match the loaded check boxes and page count.
            SetVisiblePrintPreview();
            SetEnabledMemoTabGroup();
            SetEnabledTitleTabGroup();

            // The preview starts on the first page, so Prev starts disabled.
            InitButtonEnable();
        }

        /// <summary>
        /// ボタンの初期化
        /// </summary>
        private void InitButtonEnable()
        {
            int selectCount = _thumbItemMng.GetSelectedFiles().Length;
            btnPrev.Enabled = false;
            // Next is enabled only when more images are selected than fit on one page. Example: 5
            // images at 4 per page gives 5 - 4 = 1, so Next is enabled; 4 images gives 0, so it is
            // disabled.
            btnNext.Enabled = (0 < selectCount - _data.PrintImageNum) ? true : false;
        }
        
        /// <summary>
        /// 各コンポーネントの状態を初期化する
        /// </summary>
        private void InitConponentState()
        {
            // Page
            cmbPageNum.Text = _data.PrintImageNum.ToString();
            chkPrintFileName.Checked = _data.IsPrintFileName;
            chkPrintImgFrame.Checked = _data.IsPrintFrame;
            chkPrintMakeDate.Checked = _data.IsPrintMakeDate;
            chkPrintPageNo.Checked = _data.IsPrintPageNo;
            chkPrintToday.Checked = _data.IsPrintToday;
            // Memo
            chkPrintMemo.Checked = _data.IsPrintMemo;
            chkTransparent.Checked = _data.IsTransparent;
            chkPrintMemoFrame.Checked = _data.IsPrintMemoFrame;
            picTextColor.BackColor = _data.MemoTextColor;
            picBackColor.BackColor = _data.MemoBackColor;
            picFrameColor.BackColor = _data.MemoFrameColor;
            // Title
            chkPrintTitle.Checked = _data.IsPrintTitle;
            // Changing this value can raise rdbDirIsTitle_CheckedChanged; the branch below sets
            // both buttons and the text explicitly in either case.
            rdbDirIsTitle.Checked = _data.IsDirTitle;
            cmbFontSize.Text = _data.TitleFont.Size.ToString();

            if (rdbDirIsTitle.Checked)
            {
                rdbSetTitle.Checked = false;
                // With the directory as the title, the box shows NodePath rather than the saved
                // custom name.
                txtTitle.Text = _data.NodePath;
            }
            else
            {
                // Checking this button raises rdbSetTitle_CheckedChanged, which clears txtTitle
                // and makes it editable, so the saved title name must be assigned after this line.
                rdbSetTitle.Checked = true;
                txtTitle.Text = _data.TitleName;
            }
        }

        /// <summary>
        /// 設定をセーブする
        /// </summary>
        private void SaveProperties()
        {
            // cmbPageNum is a drop-down list, so its text is always one of its items.
            _data.PrintImageNum = int.Parse(cmbPageNum.Text);
            _data.IsPrintFileName = chkPrintFileName.Checked;
            _data.IsPrintFrame = chkPrintImgFrame.Checked;
            _data.IsPrintMakeDate = chkPrintMakeDate.Checked;
            _data.IsPrintPageNo = chkPrintPageNo.Checked;
            _data.IsPrintToday = chkPrintToday.Checked;
            _data.IsPrintMemo = chkPrintMemo.Checked;
            _data.IsTransparent = chkTransparent.Checked;
            _data.IsPrintMemoFrame = chkPrintMemoFrame.Checked;
            _data.MemoTextColor = picTextColor.BackColor;
            _data.MemoBackColor = picBackColor.BackColor;
            _data.MemoFrameColor = picFrameColor.BackColor;
            _data.IsPrintTitle = chkPrintTitle.Checked;
            _data.TitleName = txtTitle.Text;
            // The size text must parse as a float; it comes from the fixed size list in
            // cmbFontSize.
            _data.TitleFont = new Font(this.cmbFontName.Text, float.Parse(this.cmbFontSize.Text));
            _data.IsDirTitle = rdbDirIsTitle.Checked;

            // WriteData runs only after every field is set, so it receives the whole set of values
            // together.
            _data.WriteData();
        }

        /// <summary>
        /// 印刷プレビューの表示状態を設定する
        /// </summary>
        private void SetVisiblePrintPreview()
        {
            // The menu item has CheckOnClick set, so its Checked value is already toggled when the
            // Click handler calls this method.
            bool isVisible = tsmPrintPreviewItem.Checked;

            ppcPrintPreview.Visible = isVisible;
            this.MaximizeBox = isVisible;
            ppcPrintPreview.Visible = isVisible;

            if (isVisible)
            {
                // With the preview shown, the form gets a fixed width of 862 and can be resized.
                this.Width = 862;
                this.FormBorderStyle = FormBorderStyle.Sizable;
            }
            else
            {
                // With the preview hidden, the width shrinks to the settings panel's
                // SplitterDistance plus 8, and the border becomes non-resizable.
                this.Width = splitContainer.SplitterDistance + 8;
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// メモのグループボックスの状態を設定する
        /// </summary>
        private void SetEnabledMemoTabGroup()
        {
            bool isEnabled = false;
            // The memo colour group is enabled only when memos are printed and one image per page
            // is chosen; the page count is compared as text, so only the item "1" matches.
            if (chkPrintMemo.Checked && cmbPageNum.Text.Equals("1"))
            {
                isEnabled = true;
            }

            this.grpMemoColor.Enabled = isEnabled;
        }

        /// <summary>
        /// タイトルのグループボックスの状態を設定する
        /// </summary>
        private void SetEnabledTitleTabGroup()
        {
            bool isEnabled = false;
            // The title text and font groups are enabled together, following the single title
            // check box.
            if (chkPrintTitle.Checked)
            {
                isEnabled = true;
            }

            this.grpTitle.Enabled = isEnabled;
            this.grpTitleFont.Enabled = isEnabled;
        }

        /// <summary>
        /// デリゲート
        /// </summary>
        private Notify CreatePrintPage;
        /// <summary>
        /// PrintDocument
        /// </summary>
        private PrintDocument _printDocument;
        /// <summary>
        /// 設定値を保存
        /// </summary>
        private PropertyData _data;

        private int _printPageNum;

        #region イベント

        /// <summary>
        /// [FormClosed]
        /// 印刷フォームが削除されたときに呼ばれます。
        /// PrintDocument の Dispose メソッドをを実行し、リソースを
        /// 確実に開放します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // リソースを解放
            _printDocument.Dispose();
        }

        /// <summary>
        /// [tsmPrintPreviewItem_Click]
        /// 印刷フォームの印刷プレビュー機能のメニュー項目がクリックされたときに呼ばれます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmPrintPreviewItem_Click(object sender, EventArgs e)
        {
            // Resizes the form and shows or hides the preview to match the menu item's new check
            // state.
            this.SetVisiblePrintPreview();
        }

        /// <summary>
        /// [btnOK_Click]
        /// [OK] ボタンがクリックされたときに呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Settings are saved before closing. Cancel closes without saving, so any changes
            // since the last Apply or OK are dropped.
            this.SaveProperties();
            this.Close();
        }

        /// <summary>
        /// [btnCancel_Click]
        /// [キャンセル] ボタンがクリックされたときに呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// [btnPrintOption_Click]
        /// [ページ設定(T)] ボタンがクリックされたときに呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintOption_Click(object sender, EventArgs e)
        {
            // The page setup dialog edits the shared document's page settings, so the preview and
            // later printing use them.
            PageSetupDialog pageSetupDlg = new PageSetupDialog();
            pageSetupDlg.Document = _printDocument;
            pageSetupDlg.ShowDialog();
        }

        /// <summary>
        /// [btnPrint_Click]
        /// [印刷(P)] ボタンがクリックされたときに呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The caller's callback runs before the print dialog opens, and the print dialog is
            // then bound to the same document.
            CreatePrintPage();
            printDialog.Document = _printDocument;

            // The document is printed only if the user confirms the dialog; cancelling prints
            // nothing.
            if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // 印刷の実行
                printDialog.Document.Print();
            }
        }

        /// <summary>
        /// [btnApply_Click]
        /// [適用(Y)] ボタンがクリックされたときに呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Saves the settings, then reloads them so _data matches what was written before the
            // page count is recalculated.
            this.SaveProperties();
            _data.ReadDefault();
            string[] selectFiles = _thumbItemMng.GetSelectedFiles();
            // The page count is recalculated with ceiling division. Example: 9 images at 2 per
            // page gives (9 + 1) / 2 = 5 pages.
            _printPageNum = (selectFiles.Length + _data.PrintImageNum - 1) / _data.PrintImageNum;
            // The preview goes back to its first page because the page count may have shrunk below
            // the current StartPage.
            ppcPrintPreview.StartPage = 0;
            InitButtonEnable();
            // The callback runs before InvalidatePreview, so the preview is rendered again after
            // the caller has been notified of the new settings.
            this.CreatePrintPage();
            this.ppcPrintPreview.InvalidatePreview();
        }

        /// <summary>
        /// 印刷プレビュー部分で1ページ戻るボタンが押されたときに呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // StartPage 0 is the first page, so there is nothing earlier to show.
            if (ppcPrintPreview.StartPage == 0)
            {
                return;
            }
            else if (ppcPrintPreview.StartPage == 1)
            {
                // Moving from page 1 to page 0 reaches the first page, so Prev is disabled.
                this.btnPrev.Enabled = false;
            }

            // 印刷プレビューの先頭ページの値を-1する
            if (ppcPrintPreview.StartPage < _printPageNum)
            {
                // Going back always leaves a later page to show. Example: with 3 pages at
                // StartPage 2, 2 < 3 re-enables Next, and StartPage becomes 1.
                this.btnNext.Enabled = true;
            }
            ppcPrintPreview.StartPage -= 1;
        }

        /// <summary>
        /// 印刷プレビュー部分で1ページ進むボタンが押されたときに呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // 印刷プレビューの先頭ページの値を+1する
            ppcPrintPreview.StartPage += 1;

            // After any forward step StartPage is at least 1, so Prev is enabled.
            if (0 < ppcPrintPreview.StartPage)
            {
                this.btnPrev.Enabled = true;
            }

            // Next is disabled when StartPage + 1 reaches the page count. Example: with 3 pages,
            // moving to page 2 gives 2 + 1 = 3, which disables it.
            if (_printPageNum <= ppcPrintPreview.StartPage + 1)
            {
                this.btnNext.Enabled = false;
            }
        }

        /// <summary>
        /// Pageの１ページの枚数が変更された時に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPageNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the images per page can enable or disable the memo colours, because they
            // need exactly one image per page.
            this.SetEnabledMemoTabGroup();
        }

        /// <summary>
        /// [印刷する]チェックボックスのCheckedが変わった時に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPrintMemo_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking memo printing disables the memo colour group whatever the page count.
            this.SetEnabledMemoTabGroup();
        }

        /// <summary>
        /// [テキスト色を選択の...]ボタンが押された時に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTextColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // Cancelling the dialog keeps the previous colour. The swatch's BackColor holds
                // the chosen colour until SaveProperties copies it into _data.
                picTextColor.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// [背景色を選択の...]ボタンが押された時に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // Same rule as the text colour: only an OK result replaces the swatch colour.
                picBackColor.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// [枠色を選択の...]ボタンが押された時に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFrameColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // Same rule as the text colour: only an OK result replaces the swatch colour.
                picFrameColor.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// [ディレクトリのパス名]ラジオボタンのCheckedが変わった時に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbDirIsTitle_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when the button is checked and when it is unchecked, so
            // only the newly checked button takes action.
            if (rdbDirIsTitle.Checked)
            {
                rdbSetTitle.Checked = false;
                // The directory title comes from NodePath, so the box is made read-only to stop
                // edits.
                txtTitle.ReadOnly = true;
                // ツリー構造からを取得
                txtTitle.Text = _data.NodePath;
            }
        }

        /// <summary>
        /// [文字列を設定する]ラジオボタンのCheckedが変わった時に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbSetTitle_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbSetTitle.Checked)
            {
                rdbDirIsTitle.Checked = false;
                txtTitle.ReadOnly = false;
                // Switching to a custom title clears the box and makes it editable for a new name.
                txtTitle.Text = "";
            }
        }

        /// <summary>
        /// [表題を付加する]のチェックボックスのCheckedが変わった時に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPrintTitle_CheckedChanged(object sender, EventArgs e)
        {
            // Re-evaluates whether the title text and font groups are enabled.
            this.SetEnabledTitleTabGroup();
        }

        #endregion
    }
}
