/*
 * Edits the memo entries of one image or movie file and plays their attached sound. Construction
 * stores the MemoData, prepares wave files through MovMng or JpegMng, and fills the list view.
 * Selecting a row copies it into the item and memo boxes, whose TextChanged handlers validate each
 * edit and roll it back on failure. Apply writes the boxes back into the selected row. Save
 * applies, gathers every row, picks a text encoding when non-ASCII text appears, and overwrites
 * the file's metadata. Playback state lives in _isPlaySound and is cleared by the play button, a
 * selection change or the MCI end notice in WndProc.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using RALVIRIX.ME1.exif;

namespace RALVIRIX.ME1.src
{
    public partial class MemoEditForm : Form
    {
        /// <summary>
        /// True between a successful PlaySound and any stop; it decides whether the play button
        /// stops or starts playback, and whether a selection change must stop sound.
        /// </summary>
        private bool _isPlaySound;
        /// <summary>
        /// Together with _isMemoTextCheck, this gates validation in the TextChanged handlers. Both
        /// stay false while a row is being loaded into the boxes, so filling them never triggers
        /// checks or rollbacks.
        /// </summary>
        private bool _isItemTextCheck;
        private bool _isMemoTextCheck;
        private MemoData _data = new MemoData();
        /// <summary>
        /// Last text of each box that passed CheckInputText; a rejected edit is rolled back to this
        /// value.
        /// </summary>
        private String _tmpTextItem = String.Empty;
        private String _tmpTextMemo = String.Empty;

        /// <summary>
        /// Builds no controls and leaves _data as a fresh MemoData; only the public constructor
        /// runs InitializeComponent and Init.
        /// </summary>
        MemoEditForm()
        {}

        public MemoEditForm(MemoData data)
        {
            // InitializeComponent must run first because Init selects txtItem and fills
            // lvwMemoInfo, both created there, and _data must be set before Init reads FullPath,
            // SoundInfo and Memo.
            InitializeComponent();
            _data = data;
            _isPlaySound = false;
            Init();
        }

        // *****************************************************************************
        //
        //  機能     ：初期化処理
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void Init()
        {
            // ウェーブファイル作成
            if (Common.isMovFile(_data.FullPath))
            {
                // 動画の場合
                MovMng.CreateWaveFile(_data.FullPath);
            }
            else
            {
                // 静止画の場合
                JpegMng.CreateWaveFile(_data.FullPath);
            }

            // 項目テキストにカーソルを移動
            txtItem.Select();

            // メモ情報をリストビューに表示
            InitMemoInfoList();
        }

        // *****************************************************************************
        //
        //  機能     ：メッセージを処理する
        //
        //  引数     ：const Message& msg : Win32メッセージ
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            // MM_MCINOTIFY is the Windows MCI notification sent to a callback window; PlaySound is
            // given this form's Handle, so the end of playback arrives here.
            const int  MM_MCINOTIFY =  953;

            switch (msg.Msg)
            {
                case MM_MCINOTIFY:
                    // 再生が終了した場合
                    _isPlaySound = false;
                    // Playback ended on its own: the flag and label are reset so the next click
                    // starts playback again, and StopSound is called on the same manager that
                    // played it.
                    btnPlaySound.Text = RALVIRIX.ME1.Properties.Resources.WAV_PLAY;
                    if (Common.isMovFile(_data.FullPath))
                    {
                        // 動画の場合
                        MovMng.StopSound();
                    }
                    else
                    {
                        // 静止画の場合
                        JpegMng.StopSound();
                    }
                    break;
            }

            // Every message, including MM_MCINOTIFY, still goes to the base handler so normal form
            // processing continues.
            base.WndProc(ref msg);
        }        

        // *****************************************************************************
        //
        //  機能     ：メモ情報の初期化
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void InitMemoInfoList()
        {
            Boolean isSoundMemo = true;

            if (_data.SoundInfo == null || _data.SoundInfo.Count == 0)
            {
                // With no sound data every row gets icon 0 (space_ic.ico); with sound data a true
                // entry gets icon 1 (sound_fl.ico), and rows past the sound data get icon 0.
                isSoundMemo = false;
            }

            // With Memo null the list stays empty and no row is selected.
            if (_data.Memo != null)
            {
                // Memoの数のチェック
                if (_data.EntryNum < _data.Memo.Count)
                {
                    // If Memo holds more rows than EntryNum, for example EntryNum 3 with 4 rows,
                    // nothing is listed; otherwise rows 0 to EntryNum-1 are shown.
                    return;
                }

                for (int i = 0; i < _data.EntryNum; i++)
                {
                    // Column 0 of each Memo entry becomes the row text and column 1 its sub-item;
                    // SetEditGroupText and btnSave_Click read them back by these positions.
                    lvwMemoInfo.Items.Add(_data.Memo[i][0]);
                    lvwMemoInfo.Items[i].SubItems.Add(_data.Memo[i][1]);

                    if (isSoundMemo && i < _data.SoundInfo.Count)
                    {
                        lvwMemoInfo.Items[i].ImageIndex = _data.SoundInfo[i] ? 1 : 0;
                    }
                    else
                    {
                        lvwMemoInfo.Items[i].ImageIndex = 0;
                    }
                }

                // 先頭を選択状態にする
                // The list's window is made first: before it exists the selection event can come
                // while SelectedItems is still empty, which would leave the edit boxes blank.
                IntPtr handle = lvwMemoInfo.Handle;
                // Selecting the first row raises ItemSelectionChanged, which fills the edit boxes
                // and enables the play button if that row has sound.
                lvwMemoInfo.Items[0].Selected = true;
            }
        }

        // *****************************************************************************
        //
        //  機能     ：選択されているメモのインデックスを取得
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private int GetSoundMemoIndex(int index)
        {
            // Returns the row's zero-based position among sound rows by counting true SoundInfo
            // entries from 0 through index and subtracting one. For example, SoundInfo {true,
            // false, true} with index 2 gives 1; a null SoundInfo or an index outside it gives -1.
            int rtnIndex = -1;

            if (_data.SoundInfo != null && (0 <= index && index < _data.SoundInfo.Count))
            {
                for (int i = 0; i < index + 1; i++)
                {
                    if (_data.SoundInfo[i])
                    {
                        rtnIndex++;
                    }
                }
            }

            return rtnIndex;
        }

        // *****************************************************************************
        //
        //  機能     ：編集グループのテキストを設定
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void SetEditGroupText()
        {
            // MultiSelect is off, so this holds at most one row. When the event fires for a row
            // being deselected, it may be empty, which leaves the boxes cleared and play disabled.
            ListView.SelectedListViewItemCollection items = this.lvwMemoInfo.SelectedItems;
            Boolean isPlay = false;
            txtItem.Text = String.Empty;
            txtMemo.Text = String.Empty;

            try
            {
                foreach (ListViewItem item in items)
                {
                    // SubItems[0] is the row's own text, so these are the same two columns
                    // ApplyEditData writes.
                    txtItem.Text = item.SubItems[0].Text;
                    txtMemo.Text = item.SubItems[1].Text;

                    // A row counts as playable only if it has a SoundInfo entry that is true; rows
                    // past the end of SoundInfo are treated as silent.
                    if (_data.SoundInfo != null && item.Index < _data.SoundInfo.Count && _data.SoundInfo[item.Index])
                    {
                        isPlay = true;
                    }
                }

                // Play
                btnPlaySound.Enabled = isPlay;

                // The loaded text becomes the rollback value, and checks are switched back on only
                // after both boxes are filled, so the assignments above never run CheckInputText.
                _tmpTextItem = txtItem.Text;
                _tmpTextMemo = txtMemo.Text;
                _isItemTextCheck = true;
                _isMemoTextCheck = true;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // If this exception is caught, the flag assignments above are skipped and both
                // checks stay off until the next selection change.
                Console.Out.Write(ex.Message);
            }
        }

        // *****************************************************************************
        //
        //  機能     ：編集データの適用
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void ApplyEditData()
        {
            // 編集データ出力
            int i = 0;
            ListView.SelectedListViewItemCollection items = this.lvwMemoInfo.SelectedItems;
            // A single new item holding both box texts replaces the selected row; with MultiSelect
            // off the loop runs at most once, so this instance is inserted only once.
            ListViewItem lvItem = new ListViewItem(new String[] { txtItem.Text, txtMemo.Text });

            try
            {
                foreach (ListViewItem item in items)
                {
                    i = item.Index;
                    // The old row's ImageIndex is carried over so the sound icon survives the
                    // replacement.
                    lvItem.ImageIndex = item.ImageIndex;
                    lvwMemoInfo.Items[i] = lvItem;
                    // The replacement row starts unselected; selecting it raises
                    // ItemSelectionChanged, which reloads the boxes from the new row.
                    lvwMemoInfo.Items[i].Selected = true;
                }
            }
            catch (ArgumentOutOfRangeException) { }

        }

        // *****************************************************************************
        //
        //  機能     ：入力値チェック
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private Boolean CheckInputText(String str, int length)
        { 
            // errCode collects bit flags: 1 for too many bytes, 2 for a forbidden character, and 4
            // for non-ASCII text where only ASCII is allowed.
            Boolean isInputText = false;
            int errCode = 0;
            // Matches any of \ / : * ? < > " or |; the | separators inside the brackets are
            // themselves literal members of the class.
            String pattern = @"[\\|\/|\:|\*|\?|\<|\>|\|\""]";
            Regex regex = new Regex(pattern);
            String[] cultureStr = { "zh-CHS", "zh-CHT", "ko" };

            // 文字列数のチェック
            if (length < Encoding.Default.GetBytes(str).Length)
            {
                // Length is counted in bytes of Encoding.Default, so a character taking two bytes
                // in that code page uses two of the 20 or 128 allowed.
                errCode += 1;
            }

            // 禁則文字のチェック
            if (regex.IsMatch(str))
            {
                errCode += 2;
            }

            // エンコードがアスキーの場合
            if (_data.Encode == Encoding.ASCII)
            {
                // The ASCII-only rule applies only when the memo encoding is ASCII and the parent
                // of the current culture is one of cultureStr.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture.Parent;

                if (Array.Exists(cultureStr, v => v == culture.ToString()))
                {
                    // あすきーのチェック
                    Boolean flg = true;
                    // flg ends false if any character lies outside 0 to 127; an empty string
                    // leaves it true.
                    Array.ForEach(str.ToCharArray(), v => flg = IsAscii(v) ? flg : false);

                    if (!flg)
                    {
                        errCode += 4;
                    }
                }
            }

            // Only one message is shown, for the lowest set bit. For example, a too-long text
            // containing a colon gives errCode 3 and only the length message.
            if (errCode == 0)
            {
                isInputText = true;
            }
            else if ((errCode & 1) > 0)
            {
                MessageBox.Show(RALVIRIX.ME1.Properties.Resources.ERR_TEXT_LEN_MSG,
                                RALVIRIX.ME1.Properties.Resources.ERR_MSG_TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else if ((errCode & 2) > 0)
            {
                MessageBox.Show(RALVIRIX.ME1.Properties.Resources.ERR_CANNOT_CHAR_MSG,
                                RALVIRIX.ME1.Properties.Resources.ERR_MSG_TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else if((errCode & 4) > 0)
            {
                MessageBox.Show(RALVIRIX.ME1.Properties.Resources.ERR_ASCII_MSG,
                                RALVIRIX.ME1.Properties.Resources.ERR_MSG_TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

            // False makes the TextChanged handlers restore the previously accepted text.
            return isInputText; 
        }

        // *****************************************************************************
        //
        //  機能     ：文字がアスキーかどうかをチェックする
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private Boolean IsAscii(Char val)
        {
            // ASCII範囲(0～127)
            if (val < 0x00 || 0x7f < val)
            {
                // Char is unsigned, so only the upper bound can reject a value.
                return false;
            }

            return true;
        }

        // *****************************************************************************
        //
        //  機能     ：値がアスキーかどうかをチェックする
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private Boolean IsAscii(Byte[] bs)
        {
            // An empty array returns true; any byte above 0x7f makes the result false.
            Boolean rtn = true;

            Array.ForEach(bs, v =>
            {
                // ASCII範囲(0～127)
                if (0x00 <= v && v <= 0x7f)
                {
                    return;
                }

                rtn = false;
            });

            return rtn;
        }

        // *****************************************************************************
        //
        //  機能     ：カルチャ情報からエンコードを設定する
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void SetMemoEncode(CultureInfo culture)
        {
            // GetCultureEncode maps the culture to an encoding; a null result leaves the current
            // _data.Encode unchanged.
            Encoding enc = exif.Encode.GetCultureEncode(culture);

            if (enc == null)
            {
                return;
            }

            _data.Encode = enc;
        }

        // *****************************************************************************
        //
        //  機能     ：選択項目が変わった際のイベントハンドラ
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void lvwMemoInfo_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // 再生中だった場合
            if (_isPlaySound)
            {
                // A memo that is still playing is stopped when the selection changes, and the
                // button offers playing again.
                btnPlaySound.Text = RALVIRIX.ME1.Properties.Resources.WAV_PLAY;
                if (Common.isMovFile(_data.FullPath))
                {
                    // 動画の場合
                    MovMng.StopSound();
                }
                else
                {
                    // 静止画の場合
                    JpegMng.StopSound();
                }

                _isPlaySound = false;
            }

            // Validation is switched off before SetEditGroupText clears and refills the boxes, and
            // that method switches it back on once they hold the new row's text.
            _isItemTextCheck = false;
            _isMemoTextCheck = false;

            // 編集エリアのセット
            SetEditGroupText();
        }

        // *****************************************************************************
        //
        //  機能     ：項目のテキストが変更された際のイベントハンドラ
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void txtItem_TextChanged(object sender, System.EventArgs e)
        {
            // 再描画時の入力値チェックを行わない
            // （初期値セット時のチェック対策）
            if(_isItemTextCheck)
            {
                // An accepted text becomes the new rollback value, and a rejected one is replaced
                // by it. Setting Text raises TextChanged again, which rechecks the restored text.
                if (CheckInputText(((TextBox)sender).Text, 20))
                {
                    _tmpTextItem = ((TextBox)sender).Text;
                }
                else
                {
                    ((TextBox)sender).Text = _tmpTextItem;
                    ((TextBox)sender).SelectionLength = _tmpTextItem.Length;
                }
            }
        }

        // *****************************************************************************
        //
        //  機能     ：メモのテキストが変更された際のイベントハンドラ
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void txtMemo_TextChanged(object sender, System.EventArgs e)
        {
            if (_isMemoTextCheck)
            {
                // Uses the same rollback scheme as txtItem_TextChanged, with a 128-byte limit
                // instead of 20.
                if (CheckInputText(((TextBox)sender).Text, 128))
                {
                    _tmpTextMemo = ((TextBox)sender).Text;
                }
                else
                {
                    ((TextBox)sender).Text = _tmpTextMemo;
                    ((TextBox)sender).SelectionLength = _tmpTextMemo.Length;
                }
            }
        }

        // *****************************************************************************
        //
        //  機能     ：保存ボタンが押された際のイベントハンドラ
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // リストビューの状態を編集情報に格納
            List<String[]> list = new List<String[]>();
            Boolean isAscii = true;

            // Applying first copies any text still in the edit boxes into the selected row, so
            // that text is included in what gets saved.
            ApplyEditData();

            // Only the first EntryNum rows are saved, in list order, each as {item, memo}.
            for (int i = 0; i < _data.EntryNum; i++)
            {
                string item = lvwMemoInfo.Items[i].Text;
                string memo = lvwMemoInfo.Items[i].SubItems[1].Text;
                list.Add(new String[] { item, memo });

                // アスキーコードかどうかのチェック
                Array.ForEach(item.ToCharArray(), (v) => isAscii = IsAscii(v) ? isAscii : false);
                // isAscii turns false at the first character outside 0 to 127 in any item or memo
                // and then stays false.
                Array.ForEach(memo.ToCharArray(), (v) => isAscii = IsAscii(v) ? isAscii : false);
            }

            // エンコード判定
            if (!isAscii)
            {
                // With non-ASCII text the encoding comes from the parent of the current culture;
                // all-ASCII text keeps the existing _data.Encode.
                SetMemoEncode(Thread.CurrentThread.CurrentCulture.Parent);
            }

            // 保存（メタデータ上書き）
            Boolean isSuccess = false;

            if (Common.isMovFile(_data.FullPath))
            {
                // 動画の場合
                isSuccess = MovMng.SaveMemo(_data,list);
            }
            else
            {
                // 静止画の場合
                isSuccess = JpegMng.SaveMemo(_data,list);
            }

            // 保存成否判定
            if (isSuccess)
            {
                // The form closes only on success; on failure it stays open with the edits, so the
                // user can try again or cancel.
                Close();
            }
            else
            {
                MessageBox.Show(RALVIRIX.ME1.Properties.Resources.ERR_SAVE_MSG,
                                RALVIRIX.ME1.Properties.Resources.ERR_MSG_TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        // *****************************************************************************
        //
        //  機能     ：適用ボタンが押された際のイベントハンドラ
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            // 編集データの適用
            ApplyEditData();
        }

        // *****************************************************************************
        //
        //  機能     ：音声再生ボタンが押された際のイベントハンドラ
        //
        //  引数     ：なし
        //
        //  返値     ：なし
        //
        // *****************************************************************************
        private void btnPlaySound_Click(object sender, System.EventArgs e)
        {
            // 再生中かどうかのチェック
            if (_isPlaySound)
            {
                // 再生停止
                _isPlaySound = false;
                // A manual stop resets the same state as the end-of-playback case in WndProc.
                btnPlaySound.Text = RALVIRIX.ME1.Properties.Resources.WAV_PLAY;

                if (Common.isMovFile(_data.FullPath))
                {
                    // 動画の場合
                    MovMng.StopSound();
                }
                else
                {
                    // 静止画の場合
                    JpegMng.StopSound();
                }
            }
            else
            {
                // PAC作業ﾌｫﾙﾀﾞとファイルのパスを作成        
                String filePath = Properties.Settings.Default.TmpDirPath + @"\\"
                                   + Properties.Settings.Default.WaveFileName
                                   + this.GetSoundMemoIndex(this.lvwMemoInfo.SelectedItems[0].Index)
                                   + ".wav";

                // filePath uses the sound-memo position from GetSoundMemoIndex, not the row index.
                // For example, with SoundInfo {false, true}, row 1 plays the file whose name ends
                // in 0.wav.
                Boolean isSuccess = false;

                // The player is chosen by file type, matching the manager that created the wave
                // files in Init.
                if (Common.isMovFile(_data.FullPath))
                {
                    // 動画の場合
                    isSuccess = MovMng.PlaySound(filePath,this.Handle); 
                }
                else
                {
                    // 静止画の場合
                    isSuccess = JpegMng.PlaySound(filePath,this.Handle); 
                }

                // The label and _isPlaySound change only on success, so a failed start leaves the
                // button offering play.
                if (isSuccess)
                {
                    btnPlaySound.Text = RALVIRIX.ME1.Properties.Resources.WAV_STOP;
                    _isPlaySound = true;
                }
                else
                {
                    MessageBox.Show(RALVIRIX.ME1.Properties.Resources.ERR_PLAY_MSG,
                                    RALVIRIX.ME1.Properties.Resources.ERR_MSG_TITLE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }
    }
}
