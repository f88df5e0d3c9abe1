namespace RALVIRIX.ME1.src
{
    partial class MemoEditForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemoEditForm));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblItem = new System.Windows.Forms.Label();
            this.lblMemo = new System.Windows.Forms.Label();
            this.txtItem = new System.Windows.Forms.TextBox();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.lvwMemoInfo = new System.Windows.Forms.ListView();
            this.hdrMemoItem = new System.Windows.Forms.ColumnHeader();
            this.hdrMemoMemo = new System.Windows.Forms.ColumnHeader();
            this.imgIconList = new System.Windows.Forms.ImageList(this.components);
            this.grpMemoEdit = new System.Windows.Forms.GroupBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnPlaySound = new System.Windows.Forms.Button();
            this.grpMemoEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblItem
            // 
            resources.ApplyResources(this.lblItem, "lblItem");
            this.lblItem.Name = "lblItem";
            // 
            // lblMemo
            // 
            resources.ApplyResources(this.lblMemo, "lblMemo");
            this.lblMemo.Name = "lblMemo";
            // 
            // txtItem
            // 
            resources.ApplyResources(this.txtItem, "txtItem");
            this.txtItem.Name = "txtItem";
            this.txtItem.TextChanged += new System.EventHandler(this.txtItem_TextChanged);
            // 
            // txtMemo
            // 
            resources.ApplyResources(this.txtMemo, "txtMemo");
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.TextChanged += new System.EventHandler(this.txtMemo_TextChanged);
            // 
            // lvwMemoInfo
            // 
            this.lvwMemoInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrMemoItem,
            this.hdrMemoMemo});
            this.lvwMemoInfo.FullRowSelect = true;
            this.lvwMemoInfo.GridLines = true;
            this.lvwMemoInfo.HideSelection = false;
            resources.ApplyResources(this.lvwMemoInfo, "lvwMemoInfo");
            this.lvwMemoInfo.MultiSelect = false;
            this.lvwMemoInfo.Name = "lvwMemoInfo";
            this.lvwMemoInfo.SmallImageList = this.imgIconList;
            this.lvwMemoInfo.UseCompatibleStateImageBehavior = false;
            this.lvwMemoInfo.View = System.Windows.Forms.View.Details;
            this.lvwMemoInfo.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvwMemoInfo_ItemSelectionChanged);
            // 
            // hdrMemoItem
            // 
            resources.ApplyResources(this.hdrMemoItem, "hdrMemoItem");
            // 
            // hdrMemoMemo
            // 
            resources.ApplyResources(this.hdrMemoMemo, "hdrMemoMemo");
            // 
            // imgIconList
            // 
            this.imgIconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgIconList.ImageStream")));
            this.imgIconList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgIconList.Images.SetKeyName(0, "space_ic.ico");
            this.imgIconList.Images.SetKeyName(1, "sound_fl.ico");
            // 
            // grpMemoEdit
            // 
            this.grpMemoEdit.Controls.Add(this.btnApply);
            this.grpMemoEdit.Controls.Add(this.txtMemo);
            this.grpMemoEdit.Controls.Add(this.lblItem);
            this.grpMemoEdit.Controls.Add(this.lblMemo);
            this.grpMemoEdit.Controls.Add(this.txtItem);
            resources.ApplyResources(this.grpMemoEdit, "grpMemoEdit");
            this.grpMemoEdit.Name = "grpMemoEdit";
            this.grpMemoEdit.TabStop = false;
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnPlaySound
            // 
            resources.ApplyResources(this.btnPlaySound, "btnPlaySound");
            this.btnPlaySound.Name = "btnPlaySound";
            this.btnPlaySound.UseVisualStyleBackColor = true;
            this.btnPlaySound.Click += new System.EventHandler(this.btnPlaySound_Click);
            // 
            // MemoEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPlaySound);
            this.Controls.Add(this.grpMemoEdit);
            this.Controls.Add(this.lvwMemoInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MemoEditForm";
            this.ShowIcon = false;
            this.grpMemoEdit.ResumeLayout(false);
            this.grpMemoEdit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.TextBox txtItem;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.ListView lvwMemoInfo;
        private System.Windows.Forms.ColumnHeader hdrMemoItem;
        private System.Windows.Forms.ColumnHeader hdrMemoMemo;
        private System.Windows.Forms.ImageList imgIconList;
        private System.Windows.Forms.GroupBox grpMemoEdit;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnPlaySound;
    }
}
