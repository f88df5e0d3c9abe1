/*
 * Drives the program's own forms and the thumbnail panel end to end. One test starts the real
 * entry point on an STA thread and reaches the main form through Invoke; the others build single
 * forms or the panel directly and call their private handlers and fields by reflection through
 * TestFiles. Every test writes its photos and movies into a fresh temporary folder. The tests
 * share the ThumbItemMng instance, Settings.Default and, in one case, the thread culture and PATH,
 * so each sets what it depends on before acting. WaitFor polls while pumping messages, because
 * thumbnails and the opener script finish asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RALVIRIX.ME1.exif;
using RALVIRIX.ME1.Properties;
using RALVIRIX.ME1.src;
using Xunit;

namespace ME1.Tests
{
    /// <summary>
    /// The program's jobs, through its forms and the thumbnail panel as frmMain joins them.
    /// Needs an X display (xvfb-run).
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own empty folder.
        /// </summary>
        private readonly string _dir = TestFiles.NewFolder();
        /// <summary>
        /// Tests that depend on the item list call Clear before filling it, so they do not rely on
        /// what an earlier test left there.
        /// </summary>
        private readonly ThumbItemMng _items = ThumbItemMng.GetInstance();

        [Fact]
        public void StartShowsTheDrivesAndTheFileMenuOpensAndPrintsTheSelectionUntilExit()
        {
            // a new user's settings: each holds its default value
            foreach (SettingsProperty property in Settings.Default.Properties)
            {
                // Removing the stored value and adding a fresh SettingsPropertyValue makes the
                // next read come from the property's default. Other tests point TmpDirPath at
                // their own folders, and the checks after the Invoke below depend on this reset.
                Settings.Default.PropertyValues.Remove(property.Name);
                Settings.Default.PropertyValues.Add(new SettingsPropertyValue(property));
            }
            // Program.Main on a thread of its own, as the program starts
            Thread ui = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(typeof(frmMain).Assembly.Location));
            // WinForms needs a single-threaded apartment, and the state must be set before Start,
            // or SetApartmentState throws.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            frmMain form = null;
            // Invoke needs a created handle, so the wait covers both the form's appearance in
            // OpenForms and its handle.
            WaitFor(() => (form = Application.OpenForms.OfType<frmMain>().FirstOrDefault()) != null && form.IsHandleCreated);

            // The form belongs to the ui thread, so every control access runs through Invoke on
            // that thread.
            form.Invoke((MethodInvoker)delegate
            {
                TreeView tree = TestFiles.Field<TreeView>(form, "treDirectory");
                // One root node per logical drive. On a Linux host that is usually just "/", so
                // the path walk below starts from Nodes[0].
                Assert.Equal(Environment.GetLogicalDrives().Length, tree.Nodes.Count);
                Assert.Equal("Dummy", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal(tree.Nodes.Count + 1, TestFiles.Field<ImageList>(form, "lstDirectoryIcon").Images.Count);

                _items.Clear();
                _items.AddRange(new[] { TestFiles.Write(_dir, "a.jpg", TestFiles.Photo()) });
                TestFiles.Call(form, "FileMenu_Click", null, EventArgs.Empty);
                Assert.False(TestFiles.Field<ToolStripMenuItem>(form, "PrintMenuItem").Enabled);
                // File > Open hands the first selected file to xdg-open, here one that records it
                File.WriteAllText(Path.Combine(_dir, "xdg-open"), "#!/bin/sh\necho \"$@\" >> " + _dir + "/opened\n");
                // The script appends its arguments to a file named opened, so the test can read
                // exactly what was passed to it.
                Process.Start("chmod", "+x " + _dir + "/xdg-open").WaitForExit();
                // Putting the folder first on PATH makes the script shadow any system opener of
                // the same name.
                Environment.SetEnvironmentVariable("PATH", _dir + ":" + Environment.GetEnvironmentVariable("PATH"));
                // Nothing is selected yet, so this call must launch nothing. The single-line check
                // on the opened file depends on it.
                TestFiles.Call(form, "OpenMenuItem_Click", null, EventArgs.Empty);
                _items.SelectAll();
                TestFiles.Call(form, "FileMenu_Click", null, EventArgs.Empty);
                Assert.True(TestFiles.Field<ToolStripMenuItem>(form, "PreviewMenuItem").Enabled);
                TestFiles.Call(form, "OpenMenuItem_Click", null, EventArgs.Empty);
                // The script runs in another process, so the file appears only after a delay.
                WaitFor(() => File.Exists(Path.Combine(_dir, "opened")));
                Assert.Equal(_items.GetSelectedFiles()[0] + "\n", File.ReadAllText(Path.Combine(_dir, "opened")));

                // the selected folder titles the pages, and the settings are saved with their values
                TreeNode node = tree.Nodes[0];
                // Splitting an absolute Unix path gives an empty first element, which Skip(1)
                // drops. For "/tmp/me1test_x" the walk expands "/", picks "tmp", then picks
                // "me1test_x".
                foreach (string name in _dir.Split(Path.DirectorySeparatorChar).Skip(1))
                {
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().Single(v => v.Text == name);
                }
                tree.SelectedNode = node;
                // a preview leaves its controller in the document; the next page making puts back one that prints
                PrintDocument document = TestFiles.Field<PrintDocument>(form, "pdcPrintDoc");
                // Planting a preview controller lets the next assertion show that CreatePrintPage
                // swaps in a controller that is not a preview.
                document.PrintController = new PreviewPrintController();
                TestFiles.Call(form, "CreatePrintPage");
                Assert.False(document.PrintController.IsPreview);
                using (PrintForm print = new PrintForm(new PrintDocument(), delegate { }))
                {
                    Assert.Equal(_dir, TestFiles.Field<TextBox>(print, "txtTitle").Text);
                }
            });
            // These reads run after Invoke has returned, so they see the values the form saved.
            Assert.Equal("/tmp/ME1", Settings.Default.TmpDirPath);
            Assert.Equal(Color.Black, Settings.Default.MemoTextColor);
            // Thumbnail drawing must finish before Exit, so that the shutdown does not race the
            // drawing.
            WaitFor(() => !TestFiles.Field<bool>(form, "_isDrawThumbnail"));

            // Closing through the Exit handler lets Main return, so the thread must end within
            // five seconds.
            form.Invoke((MethodInvoker)delegate { TestFiles.Call(form, "ExitMenuItem_Click", null, EventArgs.Empty); });
            Assert.True(ui.Join(5000));
        }

        [Fact]
        public void BrowseLoadsTilesAndAClickSelectsOne()
        {
            string photo = TestFiles.Write(_dir, "a.jpg", TestFiles.Photo());
            string movie = TestFiles.Write(_dir, "b.mov", TestFiles.Movie(new byte[64]));
            string plain = TestFiles.Write(_dir, "c.jpg", TestFiles.Photo(memo: false, gps: false));
            _items.Clear();
            _items.AddRange(new[] { photo, movie, plain });

            using (Form form = new Form { ClientSize = new Size(600, 300) })
            {
                FlowLayoutControl panel = new FlowLayoutControl { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                panel.Draw();
                // Tiles load in the background, so the test waits until all three are loaded and
                // no longer locked before reading their data.
                WaitFor(() => Enumerable.Range(0, 3).All(i => _items.GetItem(i).IsLoad && !_items.GetItem(i).Lock));

                // The photo and the movie are built with GPS and memo data; the third file is
                // built with neither.
                Assert.True(_items.GetItem(0).Data.HasGpsInfo && _items.GetItem(0).Data.HasMemoInfo);
                Assert.True(_items.GetItem(1).Data.HasGpsInfo && _items.GetItem(1).Data.HasMemoInfo);
                Assert.False(_items.GetItem(2).Data.HasGpsInfo || _items.GetItem(2).Data.HasMemoInfo);
                // the movie's orange-red thumbnail fills the grey placeholder of the second tile
                Color thumb = TestFiles.Field<Bitmap>(panel, "_buffer").GetPixel(174 + 85, 85);
                // A red channel above 200 with blue below 80 matches the OrangeRed thumbnail made
                // in TestFiles.App1, not the grey placeholder. The colour is passed as the failure
                // message.
                Assert.True(thumb.R > 200 && thumb.B < 80, thumb.ToString());

                _items.SelectAll();
                TestFiles.Call(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 174 + 85, 60, 0));
                // All three were selected before the plain left click, and afterwards only the
                // clicked tile's file is, so the click replaces the selection.
                Assert.Equal(new[] { movie }, _items.GetSelectedFiles());
            }
        }

        [Fact]
        public void GpsDialogShowsPlaceDatumCopyrightAndDateOfPhotosAndMovies()
        {
            string place = "N:35°39.49' 0\" E:139°44.48' 0\" ";
            Assert.Equal(new[] { place, "WGS-84", "ME1 test", new DateTime(2026, 12, 14, 9, 30, 15).ToString() },
                         GpsRows(TestFiles.Write(_dir, "a.jpg", TestFiles.Photo())));
            // a camera whose clock was never set writes blanks
            Assert.Equal(new DateTime().ToString(), GpsRows(TestFiles.Write(_dir, "c.jpg", TestFiles.Photo(date: new string(' ', 19))))[3]);
            // For a movie the date row keeps the raw Exif text rather than a formatted DateTime.
            Assert.Equal(new[] { place, "WGS-84", "ME1 test", "2026:12:14 09:30:15" },
                         GpsRows(TestFiles.Write(_dir, "b.mov", TestFiles.Movie(new byte[8]))));
        }

        [Fact]
        public void MemoEditorSavesTheEditedEntryIntoTheFile()
        {
            string photo = TestFiles.Write(_dir, "a.jpg", TestFiles.Photo(wave: TestFiles.Wave(200)));
            using (MemoEditForm form = OpenEditor(photo, 0))
            {
                ListView list = TestFiles.Field<ListView>(form, "lvwMemoInfo");
                // The image index follows each entry's voice flag: the first entry has no voice
                // and the second has one.
                Assert.Equal(new[] { 0, 1 }, list.Items.Cast<ListViewItem>().Select(v => v.ImageIndex));
                Assert.Equal("Tokyo tower", TestFiles.Field<TextBox>(form, "txtMemo").Text);

                TestFiles.Field<TextBox>(form, "txtItem").Text = "Spot";
                TestFiles.Call(form, "btnApply_Click", null, EventArgs.Empty);
                Assert.Equal("Spot", list.Items[0].Text);
                TestFiles.Call(form, "btnSave_Click", null, EventArgs.Empty);
            }
            // Only the renamed item changes; the memo text and the second entry are written back
            // as they were.
            Assert.Equal(new[] { new[] { "Spot", "Tokyo tower" }, TestFiles.Entries[1] }, JpegMng.GetMemo(photo));
        }

        [Fact]
        public void MemoEditorSavesNonAsciiTextInTheCulturesEncoding()
        {
            string movie = TestFiles.Write(_dir, "b.mov", TestFiles.Movie(new byte[8]));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture is set before the editor opens, so the save picks this culture's
            // encoding. Code page 932 is checked below.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
            try
            {
                using (MemoEditForm form = OpenEditor(movie, 1))
                {
                    TestFiles.Field<TextBox>(form, "txtMemo").Text = "東京タワー";
                    TestFiles.Call(form, "btnSave_Click", null, EventArgs.Empty);
                }
            }
            finally
            {
                // Restoring in finally keeps the Japanese culture from leaking into later tests,
                // which run on the same thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(932, MovMng.GetMemoData(movie).Encode.CodePage);
            Assert.Equal("東京タワー", MovMng.GetMemo(movie)[1][1]);
        }

        [Fact]
        public void VoiceMemoPlaysFromTheEditorAndStops()
        {
            // Pointing the temporary folder under the test folder keeps the extracted wave files
            // out of the shared default path.
            Settings.Default.TmpDirPath = Path.Combine(_dir, "tmp");
            string photo = TestFiles.Write(_dir, "a.jpg", TestFiles.Photo(wave: TestFiles.Wave(200)));
            using (MemoEditForm form = OpenEditor(photo, 1))
            {
                Button play = TestFiles.Field<Button>(form, "btnPlaySound");
                Assert.True(play.Enabled);
                // Selecting a voice entry already extracts the wave file. Its name is WaveFileName
                // followed by "0.wav".
                Assert.True(File.Exists(Path.Combine(Settings.Default.TmpDirPath, Settings.Default.WaveFileName + "0.wav")));

                TestFiles.Call(form, "btnPlaySound_Click", null, EventArgs.Empty);
                Assert.Equal(Resources.WAV_STOP, play.Text);
                TestFiles.Call(form, "btnPlaySound_Click", null, EventArgs.Empty);
                // The same button toggles: the first click plays and shows the stop label, the
                // second stops and restores the play label.
                Assert.Equal(Resources.WAV_PLAY, play.Text);

                TestFiles.Field<ListView>(form, "lvwMemoInfo").Items[0].Selected = true;
                // Entry 0 has no voice, so selecting it disables play.
                Assert.False(play.Enabled);
            }
        }

        [Fact]
        public void PreviewDrawsTwoImagesAPageWithTheirMemos()
        {
            Settings.Default.PrintImageNum = 2;
            Settings.Default.TitleFont = new Font(FontFamily.GenericSansSerif, 8);
            var files = new[] { TestFiles.Write(_dir, "a.jpg", TestFiles.Photo()), TestFiles.Write(_dir, "b.mov", TestFiles.Movie(new byte[8])), TestFiles.Write(_dir, "c.jpg", TestFiles.Photo()) };
            // Three files at two per page give two pages.
            PrintPageMng pages = new PrintPageMng(files.Select(v => new MemoData { FullPath = v }).ToList());
            pages.ClearImageIndex();

            using (Bitmap page = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                // The first page returns true, meaning a page follows; the second call returns
                // false as the last page.
                Assert.True(pages.DrawPrintPage(new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null)));
                // the photo (steel blue) and the movie's thumbnail (orange red)
                Assert.Contains(Pixels(page), c => c.B > 150 && c.R < 100);
                // OrangeRed is the movie's embedded thumbnail, so finding it shows that the movie
                // was drawn through its thumbnail.
                Assert.Contains(Pixels(page), c => c.R > 200 && c.B < 80);
                Assert.False(pages.DrawPrintPage(new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null)));
            }
        }

        [Fact]
        public void PrintSettingsAreKeptOnOkAndPagesFollowTheSelection()
        {
            Settings.Default.PrintImageNum = 2;
            Settings.Default.TitleFont = new Font(FontFamily.GenericSansSerif, 8);
            _items.Clear();
            // These names are never opened: only the count of selected files matters for paging.
            _items.AddRange(new[] { "a.jpg", "b.jpg", "c.jpg", "d.jpg", "e.jpg" });
            _items.SelectAll();

            using (PrintForm form = new PrintForm(new PrintDocument(), delegate { }))
            {
                Button next = TestFiles.Field<Button>(form, "btnNext");
                // Five files at two per page make ceil(5/2) = 3 pages, so Prev starts disabled and
                // Next enabled.
                Assert.False(TestFiles.Field<Button>(form, "btnPrev").Enabled);
                // three pages: Next reaches the last one
                Assert.True(next.Enabled);
                TestFiles.Call(form, "btnNext_Click", null, EventArgs.Empty);
                Assert.True(next.Enabled);
                TestFiles.Call(form, "btnNext_Click", null, EventArgs.Empty);
                // After two Next clicks the third and last page is shown, so Next turns off.
                Assert.False(next.Enabled);

                // the page count is one of the list's
                TestFiles.Field<ComboBox>(form, "cmbPageNum").Text = "0";
                TestFiles.Call(form, "btnApply_Click", null, EventArgs.Empty);
                // "0" is not a list value, so Apply leaves the earlier 2 in place.
                Assert.Equal(2, Settings.Default.PrintImageNum);
                TestFiles.Field<ComboBox>(form, "cmbPageNum").Text = "3";
                TestFiles.Field<RadioButton>(form, "rdbSetTitle").Checked = true;
                TestFiles.Field<TextBox>(form, "txtTitle").Text = "Trip";
                TestFiles.Call(form, "btnOK_Click", null, EventArgs.Empty);
            }
            // OK stores the page count, the typed title and, because the set-title radio button
            // was checked, IsDirTitle as false.
            Assert.Equal(3, Settings.Default.PrintImageNum);
            Assert.Equal("Trip", Settings.Default.TitleName);
            Assert.False(Settings.Default.IsDirTitle);
        }

        [Fact]
        public void AboutShowsProductAndVersion()
        {
            using (AboutBox box = new AboutBox())
            {
                Assert.Equal("ME1  version 1.0.0.0", TestFiles.Field<Label>(box, "lblVersionInfo").Text);
            }
        }

        private static string[] GpsRows(string path)
        {
            using (GpsInfoForm form = new GpsInfoForm(path))
            {
                DataTable table = (DataTable)TestFiles.Field<DataGridView>(form, "grdGpsInfo").DataSource;
                // Column 1 holds each row's value; column 0 is not read.
                return table.Rows.Cast<DataRow>().Select(v => (string)v[1]).ToArray();
            }
        }

        private static MemoEditForm OpenEditor(string path, int entry)
        {
            // The file's type picks the reader: movie files go to MovMng, everything else to
            // JpegMng.
            MemoData data = Common.isMovFile(path) ? MovMng.GetMemoData(path) : JpegMng.GetMemoData(path);
            MemoEditForm form = new MemoEditForm(data);
            // Show creates the handles before an entry is selected, and the caller must dispose
            // the returned form.
            form.Show();
            TestFiles.Field<ListView>(form, "lvwMemoInfo").Items[entry].Selected = true;
            return form;
        }

        private static IEnumerable<Color> Pixels(Bitmap bitmap)
        {
            // Sampling every tenth pixel in both directions is enough to find the large flat
            // colour areas. On an 850 by 1100 page it gives 85 × 110 = 9350 samples.
            for (int y = 0; y < bitmap.Height; y += 10)
                for (int x = 0; x < bitmap.Width; x += 10)
                    yield return bitmap.GetPixel(x, y);
        }

        private static void WaitFor(Func<bool> done)
        {
            // At most 100 rounds of 50 ms, about five seconds. Each round pumps the message queue
            // so handlers and background results can run.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // Checking once more after the loop makes a timeout fail the test instead of passing
            // quietly.
            Assert.True(done());
        }
    }
}
