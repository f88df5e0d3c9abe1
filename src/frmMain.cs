/*
 * Main window that shows a directory tree on the left and thumbnails of the selected folder's JPEG
 * and MOV files on the right, with menu commands to open, select all, preview and print the
 * selected items. The tree starts with one node per logical drive, and each node gets a
 * placeholder "Dummy" child so that it shows an expander; expanding a node replaces its children
 * with real subdirectories, each again with a placeholder. Thumbnail refreshes pass a callback to
 * flwPicture.StopDraw, and the callback reloads the shared ThumbItemMng and redraws through Invoke
 * while _isDrawThumbnail is set. Print, preview and print settings each rebuild a PrintPageMng
 * from the selected items, and the document's events then ask it for one page at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RALVIRIX.ME1.Properties;
using System.Reflection;
using System.Collections.Generic;
using System.Threading;

namespace RALVIRIX.ME1.src
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class frmMain : Form
    {
        #region プロパティ
        /// <summary>
        /// 印刷(メッセージボックスを表示)していることを通知するクラス
        /// </summary>
        private static Notify w;

        /// <summary>
        /// 指定したファイルのアイコンハンドルを持つクラス
        /// </summary>
        private SHFILEINFO _shinfo = new SHFILEINFO();

        /// <summary>
        /// Replaced by every CreatePrintPage call; the BeginPrint and PrintPage handlers
        /// dereference it, so each command that prints or previews calls CreatePrintPage before the
        /// document raises those events.
        /// </summary>
        private PrintPageMng _printPageMng = null;

        /// <summary>
        /// サムネール作成の管理クラス
        /// </summary>
        private ThumbItemMng _thumbItemMng = ThumbItemMng.GetInstance();

        /// <summary>
        /// Set true just before each StopDraw request and cleared by the callback after drawing, so
        /// a callback that finds it false draws nothing.
        /// </summary>
        private bool _isDrawThumbnail = false;

        private IntPtr _hImgSmall = IntPtr.Zero; //the handle to the system image list

        private Stopwatch _stopwatch = new Stopwatch();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmMain()
        {
            // The tree view and the image list must exist before CreateDirectoryTree fills them.
            InitializeComponent();
            this.CreateDirectoryTree();
            // PrintPage is attached here, while BeginPrint is attached in InitializeComponent.
            this.pdcPrintDoc.PrintPage +=new PrintPageEventHandler(pdcPrintDoc_PrintPage);
            // When no title font has been saved yet, an 8-point font in the form's font family
            // becomes the default.
            if (Settings.Default.TitleFont == null)
            {
                Settings.Default.TitleFont = new System.Drawing.Font(
                    this.Font.FontFamily,
                    8 //印刷の初期フォントサイズ
                    );
            }

            // Set after InitializeComponent, so this size replaces any size applied from the
            // form's resources.
            this.Size = new System.Drawing.Size(917, 717);
            return;
        }
        #endregion

        #region Functionメソッド
        #region ディレクトリツリー作成
        /// <summary>
        /// ディレクトリツリーを作る
        /// </summary>
        private void CreateDirectoryTree()
        {
            // Runs before any node is added, so the folder icon sits at index 0 of the image list,
            // where AddNode expects it for plain directories; drive icons are appended after it.
            this.AddDirectoryIcon(); //ディレクトリアイコンを追加

            // Each entry is a drive root, such as "C:\" on Windows or "/" on Unix.
            string[] drives = System.Environment.GetLogicalDrives(); //ドライブ名一覧を取得
            foreach (string drv in drives)
            {
                DirectoryInfo drvInfo = new DirectoryInfo(drv);

                // TreeView にドライブのノードを追加
                TreeNode node = this.AddNode(drvInfo, null, true);

                // ドライブの子ノードにダミーを追加
                node.Nodes.Add("Dummy");
            }

            // Nodes have already been given image indexes; these indexes take effect once the list
            // is attached.
            this.treDirectory.ImageList = this.lstDirectoryIcon;
        }

        /// <summary>
        /// With depth 0 every subdirectory is skipped, so the node ends up empty; callers here pass
        /// 1.
        /// </summary>
        private void AddChildNodes(TreeNode node, int depth)
        {
            try
            {
                // Clearing first removes the placeholder, and because every expansion re-reads the
                // disk, repeated expansion neither duplicates children nor keeps folders that have
                // since been removed.
                node.Nodes.Clear();

                //ノード下のディレクトリ
                DirectoryInfo nodeDirInfo = (DirectoryInfo)node.Tag;
                // The tag is the DirectoryInfo set by AddNode. If this throws for an unreadable
                // folder or a drive that is not ready, the node has already been cleared and is
                // left with no children.
                DirectoryInfo[] subDirs = nodeDirInfo.GetDirectories();

                foreach (DirectoryInfo subDir in subDirs)
                {
                    if (0 == depth) continue; //階層0
                    // A bit test: attributes Directory|Hidden masked with Hidden equal Hidden, so
                    // the folder is skipped even when other flags are also set.
                    if (FileAttributes.Hidden == (subDir.Attributes & FileAttributes.Hidden)) continue; // 隠しフォルダ
                    if (FileAttributes.System == (subDir.Attributes & FileAttributes.System)) continue; // system フォルダ
                    TreeNode addnode = this.AddNode(subDir, node);
                    addnode.Nodes.Add("Dummy");
                }
            }
            catch (IOException)
            {
                //何もしない
            }
            catch (UnauthorizedAccessException)
            {
                //何もしない
            }
            catch (Exception excep)
            {
                // Errors other than I/O and access errors are shown to the user, and the node
                // keeps whatever children were added before the failure.
                MessageBox.Show(excep.Message, Resources.ERR_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Walks the direct children through FirstNode and NextNode and fills only those with no
        /// child nodes at all; a child still holding its "Dummy" placeholder has one node and is
        /// left as it is.
        /// </summary>
        private void AddGrandchildNodes(TreeNode node)
        {
            int count = node.GetNodeCount(false);
            TreeNode childNode = node.FirstNode;
            for (int i = 0; i < count; i++)
            {
                if (0 == childNode.GetNodeCount(false))
                {
                    this.AddChildNodes(childNode, 1);
                }
                childNode = childNode.NextNode;
            }
        }
        #endregion        

        #region AddDirectoryIcon
        //--------------------------------------------
        // AddDirectoryIcon
        //      アイコンをイメージリストに追加
        //
        // IN    : N/A
        // OUT   : N/A
        // RETURN: N/A
        //--------------------------------------------
        private void AddDirectoryIcon()
        {
            //アイコン取得と追加
            string ExePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            // The folder that holds the entry assembly supplies the generic folder icon, which
            // AddNode then uses for every plain directory.
            DirectoryInfo ExeDirInfo = new DirectoryInfo(ExePath);
            _hImgSmall = Win32.SHGetFileInfo(
                ExeDirInfo.FullName,
                1,
                ref _shinfo,
                (uint)Marshal.SizeOf(_shinfo),
                Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON); //can gets you the handle to the system image list
            // Icon.FromHandle does not own the handle, so ToBitmap copies the image into the list
            // before DestroyIcon releases the shell's handle.
            System.Drawing.Icon ic = System.Drawing.Icon.FromHandle(_shinfo.hIcon);
            lstDirectoryIcon.Images.Add(ic.ToBitmap());
            Win32.DestroyIcon(_shinfo.hIcon);
        }
        #endregion

        #region AddNode
        //--------------------------------------------
        // AddNode
        //      ドライブ、ディレクトリ のいずれかを、
        //      TreeView にノードを追加
        //
        // IN    :[dirInfo ] 追加するディレクトリ情報
        //      (:[parentNode] ノードの親ノード)  省略時はnull
        //      (:[isDrive ] ドライブから呼ばれた?)  省略時はfalse
        // OUT   : N/A
        // RETURN: [追加したノード] 
        //--------------------------------------------
        private TreeNode AddNode(DirectoryInfo dirInfo, TreeNode parentNode, bool isDrive = false)
        {
            // For a drive root the name is the root itself, such as "C:\".
            TreeNode displayNode = new TreeNode(dirInfo.Name);
            try
            {
                // The test is exact equality, so only a folder whose attributes are Directory
                // alone shares index 0; drives, and folders that carry extra flags such as
                // ReadOnly or Archive, each append their own icon.
                if (FileAttributes.Directory == dirInfo.Attributes && isDrive == false)
                {
                    //ディレクトリアイコンを設定
                    displayNode.ImageIndex = 0;
                    displayNode.SelectedImageIndex = 0;
                }
                else
                {
                    //ディレクトリ以外(ドライブなど)は、フルパスからアイコンを取る
                    try
                    {
                        _hImgSmall = Win32.SHGetFileInfo(
                           dirInfo.FullName,
                           1,
                           ref _shinfo,
                           (uint)Marshal.SizeOf(_shinfo),
                           Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON); //can gets you the handle to the system image list
                        System.Drawing.Icon ic = System.Drawing.Icon.FromHandle(_shinfo.hIcon);
                        lstDirectoryIcon.Images.Add(ic);
                        // The list keeps its own copy, so the shell's icon handle is released.
                        Win32.DestroyIcon(_shinfo.hIcon);
                        // Count - 1 is the index of the icon just added: if the list holds three
                        // icons after the Add, the index is 2.
                        displayNode.ImageIndex = lstDirectoryIcon.Images.Count - 1;
                        displayNode.SelectedImageIndex = lstDirectoryIcon.Images.Count - 1;
                    }
                    catch (ArgumentException)
                    {
                        // If the icon cannot be built, the node is still tagged and added, without
                        // an image index set here.
                        ;
                    }
                }
                // ドライブのノードに DirectoryInfo を持たせる
                displayNode.Tag = dirInfo;

                // ノードを TreeView に追加
                if (parentNode == null)
                {
                    // The tag is set before the node is attached, so the expand and select
                    // handlers can always cast Tag to DirectoryInfo.
                    treDirectory.Nodes.Add(displayNode);
                }
                else
                {
                    parentNode.Nodes.Add(displayNode);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // 空のドライブ or アクセス権がない場合は何もせず終了
            }
            catch (IOException)
            {
                // 空のドライブ or アクセス権がない場合は何もせず終了
            }

            // The node is returned even when an exception kept it from being attached, so callers
            // always get a non-null node.
            return displayNode;
        }
        #endregion

        #region GetFileNames
        /// <summary>
        /// ファイル名取得
        /// </summary>
        /// <param name="dirPath">読み込みディレクトリ</param>
        /// <param name="patterns">拡張子</param>
        /// <returns>取得したファイル名リスト</returns>
        private string[] GetFileNames(string dirPath, string[] patterns)
        {
            List<string> files = new List<string>();
            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);

            // A folder that no longer exists yields an empty array instead of an exception.
            if (dirInfo.Exists == false)
                return files.ToArray();

            // One search per pattern, with the results concatenated in pattern order; a failure on
            // one pattern is reported and the remaining patterns are still searched.
            foreach (string pattern in patterns)
            {
                try
                {
                    string[] matches = System.IO.Directory.GetFiles(dirPath, pattern);
                    files.AddRange(matches);
                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message, Resources.ERR_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return files.ToArray();
        }
        #endregion

        #region 印刷イベント
        /// <summary>
        /// 印刷のページ作成
        /// </summary>
        private void CreatePrintPage()
        {
            // A preview control leaves its previewing controller in the document under Mono;
            // each print and preview starts from a plain one.
            this.pdcPrintDoc.PrintController = new StandardPrintController();

            //印刷タイトルの指定
            if (Settings.Default.IsDirTitle == true)
            {
                // With the directory-title option on, the title becomes the selected folder's full
                // path, or an empty string when nothing is selected, and the settings are saved
                // before the pages are built.
                if (this.treDirectory.SelectedNode == null)
                {
                    Settings.Default.NodePath = string.Empty;
                }
                else
                {
                    Settings.Default.NodePath = ((DirectoryInfo)this.treDirectory.SelectedNode.Tag).FullName;
                }
                Settings.Default.TitleName = Settings.Default.NodePath;
                Settings.Default.Save();
            }


            //印刷するページの作成
            this._printPageMng = new PrintPageMng(this._thumbItemMng.GetSelectedItems());
            return;
        }

        /// <summary>
        /// リサイズ開始時に呼応
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResizeBegin(EventArgs e)
        {
            //最小化したときに、DrawPictureでエラーが出る対策
            Notify callback = delegate {/*thread をやめるだけ*/};

            //処理が終わり次第戻る
            this.flwPicture.StopDraw(callback);
            base.OnResizeBegin(e);

            return;
        }

        /// <summary>
        /// リサイズ終了時に呼応
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResizeEnd(EventArgs e)
        {
            // The flag is raised before StopDraw, so the callback it passes redraws only once; the
            // callback then clears the flag after the Invoke returns.
            this._isDrawThumbnail = true;
            Notify callback = delegate
            {
                if (this._isDrawThumbnail)
                {
                    this.Invoke(new Notify(flwPicture.Draw));
                    this._isDrawThumbnail = false;
                }
            };
            this.flwPicture.StopDraw(callback);

            base.OnResizeEnd(e);
            return;
        }
        #endregion

        #region 印刷関係

        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            //スプリンター箇所だと、フォームのフォーカスが変になるので、
            //他の箇所へ飛ばす
            this.treDirectory.Select();
            return;
        }

        /// <summary>
        /// 印刷ページイベント
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">印刷ページイベントデータ</param>
        private void pdcPrintDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // HasMorePages is false unless set, so printing ends with the first page for which
            // DrawPrintPage returns false.
            if (this._printPageMng.DrawPrintPage(e) == true)
            {
                e.HasMorePages = true;
            }

            return;
        }

        private void pdcPrintDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            // BeginPrint fires once per print job, and once per preview rendering, before any
            // PrintPage, so the page manager's index is reset once per job, not once per page.
            this._printPageMng.ClearImageIndex();

            return;
        }

        /// <summary>
        /// Recomputed each time the File menu is clicked: Preview and Print are enabled only when
        /// at least one file is selected, and the print settings item is not touched.
        /// </summary>
        private void FileMenu_Click(object sender, EventArgs e)
        {
            string[] files = _thumbItemMng.GetSelectedFiles();
    
            if (files.Length < 1)
            {
                this.PreviewMenuItem.Enabled = false;
                this.PrintMenuItem.Enabled = false;
                return;
            }
            else
            {
                this.PreviewMenuItem.Enabled = true;
                this.PrintMenuItem.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// メニュー"選択ファイルを開く"命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenMenuItem_Click(object sender, EventArgs e)
        {
            string[] files = _thumbItemMng.GetSelectedFiles();
    
            if (0 < files.Length)
            {
                // Only the first selected file is opened, by the shell with its associated
                // program (on Linux by xdg-open).
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // The path is quoted so that a name with spaces reaches xdg-open as a single
                    // argument.
                    Process.Start("xdg-open", "\"" + files[0] + "\"");
                }
                else
                {
                    Process.Start(files[0]);
                }
            }
            return;
        }
        
        /// <summary>
        /// メニュー"すべて選択"命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AllItemSelectMenuItem_Click(object sender, EventArgs e)
        {
            _thumbItemMng.SelectAll();

            // The same guarded redraw as OnResizeEnd, so the new selection appears once the
            // drawing in progress has stopped.
            this._isDrawThumbnail = true;
            Notify callback = delegate
            {
                if (this._isDrawThumbnail)
                {
                    this.Invoke(new Notify(flwPicture.Draw));
                    this._isDrawThumbnail = false;
                }
            };
            this.flwPicture.StopDraw(callback);

            return;
        }

        /// <summary>
        /// メニューの印刷設定命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintSettingMenuItem_Click(object sender, EventArgs e)
        {
            //印刷ページを作る
            this.CreatePrintPage();
            
            // PrintForm receives CreatePrintPage as a delegate, so it can rebuild the pages
            // against the same document while the dialog is open.
            PrintForm printForm = new PrintForm(pdcPrintDoc, this.CreatePrintPage);
            printForm.ShowDialog();

            this.pdcPrintDoc.Dispose();//オブジェクトを破棄
            return;
        }

        /// <summary>
        /// メニュー→"印刷" 命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintMenuItem_Click(object sender, EventArgs e)
        {
            // Pages are built from the current selection and title before the dialog opens, so
            // they do not depend on what the user picks there.
            this.CreatePrintPage();
            this.printDialog.Document = this.pdcPrintDoc;
            DialogResult result = this.printDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Print raises BeginPrint and then PrintPage once for each page, both of which use
                // the PrintPageMng built above.
                this.printDialog.Document.Print();
            }
            else
            {
                //何もしない
            }

            this.pdcPrintDoc.Dispose();//オブジェクトを破棄


            return;
        }

        /// <summary>
        /// 印刷プレビュメニュー命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewMenuItem_Click(object sender, EventArgs e)
        {
            PrintPreviewDialog prePage = new PrintPreviewDialog();
            // The preview renders by raising the same BeginPrint and PrintPage events, so the
            // pages must exist before ShowDialog.
            this.CreatePrintPage();
            prePage.Document = this.pdcPrintDoc;
            prePage.ShowDialog();
            prePage.Dispose();

            return;
        }
        #endregion

        /// <summary>
        /// 閉じるメニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
            return;
        }

        /// <summary>
        /// バージョン情報メニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VersionInfoMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox box = new AboutBox();
            box.ShowDialog();

            return;
        }
        #endregion

        #region treDirectory
        /// <summary>
        /// ディレクトリツリーの展開中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treDirectory_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Depth 1 makes each subdirectory a node of its own with a placeholder child, one
            // level at a time, as the user expands.
            AddChildNodes(e.Node, 1);
            return;
        }

        /// <summary>
        /// ディレクトリツリーのディレクトリ(Node)選択中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treDirectory_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            return;
        }

        /// <summary>
        /// ディレクトリ変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treDirectory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every change of selected folder replaces the thumbnail set through DrawThumbnail.
            this.DrawThumbnail();
            return;
        }

        /// <summary>
        /// ファイルの変更通知
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void fileWatcher_Changed(object source, FileSystemEventArgs e)
        {
            this.DrawThumbnail();
            return;
        }
        #endregion

        /// <summary>
        /// Selecting a folder, and any change notification, ends here; the callback rereads the
        /// folder that is selected when it runs, not when it was requested.
        /// </summary>
        private void DrawThumbnail()
        {
            this._isDrawThumbnail = true;
            Notify callback = delegate
            {
                if (this._isDrawThumbnail)
                {
                    // The half-second wait comes before the folder is read, and it takes place
                    // inside the callback that StopDraw runs.
                    Thread.Sleep(500);
                    // Each node holds its DirectoryInfo, whose full name is the folder's path.
                    // FullPath joins the node texts with a backslash, which gives no valid path
                    // under a root named "/".
                    string dirPath = ((DirectoryInfo)this.treDirectory.SelectedNode.Tag).FullName;
                    //ファイル名取得
                    string[] pattern = { "*.jpg", "*.jpeg", "*.mov" };
                    // MOV files are listed next to JPEG files and become thumbnail items too.
                    string[] fileNames = this.GetFileNames(dirPath, pattern);

                    // The item list is replaced, not merged, so thumbnails from the folder
                    // selected before do not carry over.
                    this._thumbItemMng.Clear();
                    this._thumbItemMng.AddRange(fileNames);

                    // Invoke runs Draw on the form's thread and waits until it finishes, so the
                    // flag below is cleared only after the panel has been drawn.
                    this.Invoke(new Notify(flwPicture.Draw));

                    this._isDrawThumbnail = false;
                }
            };

            this.flwPicture.StopDraw(callback);
        }

        #region Dispose
        /// <summary>
        /// リソースをクリーンアップする
        /// </summary>
        /// <param name="disposing">Disposeメソッドにより呼び出された場合、コードから呼び出された
        /// 場合は true。disposeParam ファイナライザから呼び出された場合は、
        /// false。</param>
        protected override void Dispose(bool disposing)
        {
            // This container owns lstDirectoryIcon, which was created with it, so disposing the
            // form also disposes the image list.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
