namespace RALVIRIX.ME1.src
{
    partial class PrintForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cmbPageNum = new System.Windows.Forms.ComboBox();
            this.lblPrintImgNum = new System.Windows.Forms.Label();
            this.chkPrintFileName = new System.Windows.Forms.CheckBox();
            this.chkPrintImgFrame = new System.Windows.Forms.CheckBox();
            this.chkPrintPageNo = new System.Windows.Forms.CheckBox();
            this.chkPrintMakeDate = new System.Windows.Forms.CheckBox();
            this.chkPrintToday = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpMemoColor = new System.Windows.Forms.GroupBox();
            this.chkPrintMemoFrame = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnFrameColor = new System.Windows.Forms.Button();
            this.chkTransparent = new System.Windows.Forms.CheckBox();
            this.picFrameColor = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.picBackColor = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnTextColor = new System.Windows.Forms.Button();
            this.picTextColor = new System.Windows.Forms.PictureBox();
            this.chkPrintMemo = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.grpTitleFont = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbFontSize = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbFontName = new System.Windows.Forms.ComboBox();
            this.grpTitle = new System.Windows.Forms.GroupBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.rdbSetTitle = new System.Windows.Forms.RadioButton();
            this.rdbDirIsTitle = new System.Windows.Forms.RadioButton();
            this.chkPrintTitle = new System.Windows.Forms.CheckBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrintOption = new System.Windows.Forms.Button();
            this.sltPreviewContainer = new System.Windows.Forms.SplitContainer();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.ppcPrintPreview = new System.Windows.Forms.PrintPreviewControl();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPrintPreviewItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpMemoColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFrameColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBackColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTextColor)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.grpTitleFont.SuspendLayout();
            this.grpTitle.SuspendLayout();
            this.sltPreviewContainer.Panel1.SuspendLayout();
            this.sltPreviewContainer.Panel2.SuspendLayout();
            this.sltPreviewContainer.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.AccessibleDescription = null;
            this.splitContainer.AccessibleName = null;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.BackgroundImage = null;
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Font = null;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.AccessibleDescription = null;
            this.splitContainer.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer.Panel1, "splitContainer.Panel1");
            this.splitContainer.Panel1.BackgroundImage = null;
            this.splitContainer.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer.Panel1.Controls.Add(this.btnPrint);
            this.splitContainer.Panel1.Controls.Add(this.btnApply);
            this.splitContainer.Panel1.Controls.Add(this.btnOK);
            this.splitContainer.Panel1.Controls.Add(this.btnCancel);
            this.splitContainer.Panel1.Controls.Add(this.btnPrintOption);
            this.splitContainer.Panel1.Font = null;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.AccessibleDescription = null;
            this.splitContainer.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
            this.splitContainer.Panel2.BackgroundImage = null;
            this.splitContainer.Panel2.Controls.Add(this.sltPreviewContainer);
            this.splitContainer.Panel2.Font = null;
            // 
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = null;
            this.tabControl1.AccessibleName = null;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackgroundImage = null;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Font = null;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.cmbPageNum);
            this.tabPage1.Controls.Add(this.lblPrintImgNum);
            this.tabPage1.Controls.Add(this.chkPrintFileName);
            this.tabPage1.Controls.Add(this.chkPrintImgFrame);
            this.tabPage1.Controls.Add(this.chkPrintPageNo);
            this.tabPage1.Controls.Add(this.chkPrintMakeDate);
            this.tabPage1.Controls.Add(this.chkPrintToday);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cmbPageNum
            // 
            this.cmbPageNum.AccessibleDescription = null;
            this.cmbPageNum.AccessibleName = null;
            resources.ApplyResources(this.cmbPageNum, "cmbPageNum");
            this.cmbPageNum.BackgroundImage = null;
            this.cmbPageNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPageNum.Font = null;
            this.cmbPageNum.FormattingEnabled = true;
            this.cmbPageNum.Items.AddRange(new object[] {
            resources.GetString("cmbPageNum.Items"),
            resources.GetString("cmbPageNum.Items1"),
            resources.GetString("cmbPageNum.Items2")});
            this.cmbPageNum.Name = "cmbPageNum";
            this.cmbPageNum.SelectedIndexChanged += new System.EventHandler(this.cmbPageNum_SelectedIndexChanged);
            // 
            // lblPrintImgNum
            // 
            this.lblPrintImgNum.AccessibleDescription = null;
            this.lblPrintImgNum.AccessibleName = null;
            resources.ApplyResources(this.lblPrintImgNum, "lblPrintImgNum");
            this.lblPrintImgNum.Font = null;
            this.lblPrintImgNum.Name = "lblPrintImgNum";
            // 
            // chkPrintFileName
            // 
            this.chkPrintFileName.AccessibleDescription = null;
            this.chkPrintFileName.AccessibleName = null;
            resources.ApplyResources(this.chkPrintFileName, "chkPrintFileName");
            this.chkPrintFileName.BackgroundImage = null;
            this.chkPrintFileName.Font = null;
            this.chkPrintFileName.Name = "chkPrintFileName";
            this.chkPrintFileName.UseVisualStyleBackColor = true;
            // 
            // chkPrintImgFrame
            // 
            this.chkPrintImgFrame.AccessibleDescription = null;
            this.chkPrintImgFrame.AccessibleName = null;
            resources.ApplyResources(this.chkPrintImgFrame, "chkPrintImgFrame");
            this.chkPrintImgFrame.BackgroundImage = null;
            this.chkPrintImgFrame.Font = null;
            this.chkPrintImgFrame.Name = "chkPrintImgFrame";
            this.chkPrintImgFrame.UseVisualStyleBackColor = true;
            // 
            // chkPrintPageNo
            // 
            this.chkPrintPageNo.AccessibleDescription = null;
            this.chkPrintPageNo.AccessibleName = null;
            resources.ApplyResources(this.chkPrintPageNo, "chkPrintPageNo");
            this.chkPrintPageNo.BackgroundImage = null;
            this.chkPrintPageNo.Font = null;
            this.chkPrintPageNo.Name = "chkPrintPageNo";
            this.chkPrintPageNo.UseVisualStyleBackColor = true;
            // 
            // chkPrintMakeDate
            // 
            this.chkPrintMakeDate.AccessibleDescription = null;
            this.chkPrintMakeDate.AccessibleName = null;
            resources.ApplyResources(this.chkPrintMakeDate, "chkPrintMakeDate");
            this.chkPrintMakeDate.BackgroundImage = null;
            this.chkPrintMakeDate.Font = null;
            this.chkPrintMakeDate.Name = "chkPrintMakeDate";
            this.chkPrintMakeDate.UseVisualStyleBackColor = true;
            // 
            // chkPrintToday
            // 
            this.chkPrintToday.AccessibleDescription = null;
            this.chkPrintToday.AccessibleName = null;
            resources.ApplyResources(this.chkPrintToday, "chkPrintToday");
            this.chkPrintToday.BackgroundImage = null;
            this.chkPrintToday.Font = null;
            this.chkPrintToday.Name = "chkPrintToday";
            this.chkPrintToday.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.AccessibleDescription = null;
            this.tabPage2.AccessibleName = null;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackgroundImage = null;
            this.tabPage2.Controls.Add(this.grpMemoColor);
            this.tabPage2.Controls.Add(this.chkPrintMemo);
            this.tabPage2.Font = null;
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grpMemoColor
            // 
            this.grpMemoColor.AccessibleDescription = null;
            this.grpMemoColor.AccessibleName = null;
            resources.ApplyResources(this.grpMemoColor, "grpMemoColor");
            this.grpMemoColor.BackgroundImage = null;
            this.grpMemoColor.Controls.Add(this.chkPrintMemoFrame);
            this.grpMemoColor.Controls.Add(this.label3);
            this.grpMemoColor.Controls.Add(this.btnFrameColor);
            this.grpMemoColor.Controls.Add(this.chkTransparent);
            this.grpMemoColor.Controls.Add(this.picFrameColor);
            this.grpMemoColor.Controls.Add(this.label2);
            this.grpMemoColor.Controls.Add(this.btnBackColor);
            this.grpMemoColor.Controls.Add(this.picBackColor);
            this.grpMemoColor.Controls.Add(this.label1);
            this.grpMemoColor.Controls.Add(this.btnTextColor);
            this.grpMemoColor.Controls.Add(this.picTextColor);
            this.grpMemoColor.Font = null;
            this.grpMemoColor.Name = "grpMemoColor";
            this.grpMemoColor.TabStop = false;
            // 
            // chkPrintMemoFrame
            // 
            this.chkPrintMemoFrame.AccessibleDescription = null;
            this.chkPrintMemoFrame.AccessibleName = null;
            resources.ApplyResources(this.chkPrintMemoFrame, "chkPrintMemoFrame");
            this.chkPrintMemoFrame.BackgroundImage = null;
            this.chkPrintMemoFrame.Font = null;
            this.chkPrintMemoFrame.Name = "chkPrintMemoFrame";
            this.chkPrintMemoFrame.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // btnFrameColor
            // 
            this.btnFrameColor.AccessibleDescription = null;
            this.btnFrameColor.AccessibleName = null;
            resources.ApplyResources(this.btnFrameColor, "btnFrameColor");
            this.btnFrameColor.BackgroundImage = null;
            this.btnFrameColor.Font = null;
            this.btnFrameColor.Name = "btnFrameColor";
            this.btnFrameColor.UseVisualStyleBackColor = true;
            this.btnFrameColor.Click += new System.EventHandler(this.btnFrameColor_Click);
            // 
            // chkTransparent
            // 
            this.chkTransparent.AccessibleDescription = null;
            this.chkTransparent.AccessibleName = null;
            resources.ApplyResources(this.chkTransparent, "chkTransparent");
            this.chkTransparent.BackgroundImage = null;
            this.chkTransparent.Font = null;
            this.chkTransparent.Name = "chkTransparent";
            this.chkTransparent.UseVisualStyleBackColor = true;
            // 
            // picFrameColor
            // 
            this.picFrameColor.AccessibleDescription = null;
            this.picFrameColor.AccessibleName = null;
            resources.ApplyResources(this.picFrameColor, "picFrameColor");
            this.picFrameColor.BackColor = System.Drawing.Color.White;
            this.picFrameColor.BackgroundImage = null;
            this.picFrameColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFrameColor.Font = null;
            this.picFrameColor.ImageLocation = null;
            this.picFrameColor.Name = "picFrameColor";
            this.picFrameColor.TabStop = false;
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // btnBackColor
            // 
            this.btnBackColor.AccessibleDescription = null;
            this.btnBackColor.AccessibleName = null;
            resources.ApplyResources(this.btnBackColor, "btnBackColor");
            this.btnBackColor.BackgroundImage = null;
            this.btnBackColor.Font = null;
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.UseVisualStyleBackColor = true;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // picBackColor
            // 
            this.picBackColor.AccessibleDescription = null;
            this.picBackColor.AccessibleName = null;
            resources.ApplyResources(this.picBackColor, "picBackColor");
            this.picBackColor.BackColor = System.Drawing.Color.White;
            this.picBackColor.BackgroundImage = null;
            this.picBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBackColor.Font = null;
            this.picBackColor.ImageLocation = null;
            this.picBackColor.Name = "picBackColor";
            this.picBackColor.TabStop = false;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // btnTextColor
            // 
            this.btnTextColor.AccessibleDescription = null;
            this.btnTextColor.AccessibleName = null;
            resources.ApplyResources(this.btnTextColor, "btnTextColor");
            this.btnTextColor.BackgroundImage = null;
            this.btnTextColor.Font = null;
            this.btnTextColor.Name = "btnTextColor";
            this.btnTextColor.UseVisualStyleBackColor = true;
            this.btnTextColor.Click += new System.EventHandler(this.btnTextColor_Click);
            // 
            // picTextColor
            // 
            this.picTextColor.AccessibleDescription = null;
            this.picTextColor.AccessibleName = null;
            resources.ApplyResources(this.picTextColor, "picTextColor");
            this.picTextColor.BackColor = System.Drawing.Color.White;
            this.picTextColor.BackgroundImage = null;
            this.picTextColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picTextColor.Font = null;
            this.picTextColor.ImageLocation = null;
            this.picTextColor.Name = "picTextColor";
            this.picTextColor.TabStop = false;
            // 
            // chkPrintMemo
            // 
            this.chkPrintMemo.AccessibleDescription = null;
            this.chkPrintMemo.AccessibleName = null;
            resources.ApplyResources(this.chkPrintMemo, "chkPrintMemo");
            this.chkPrintMemo.BackgroundImage = null;
            this.chkPrintMemo.Font = null;
            this.chkPrintMemo.Name = "chkPrintMemo";
            this.chkPrintMemo.UseVisualStyleBackColor = true;
            this.chkPrintMemo.CheckedChanged += new System.EventHandler(this.chkPrintMemo_CheckedChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.AccessibleDescription = null;
            this.tabPage3.AccessibleName = null;
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackgroundImage = null;
            this.tabPage3.Controls.Add(this.grpTitleFont);
            this.tabPage3.Controls.Add(this.grpTitle);
            this.tabPage3.Controls.Add(this.chkPrintTitle);
            this.tabPage3.Font = null;
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // grpTitleFont
            // 
            this.grpTitleFont.AccessibleDescription = null;
            this.grpTitleFont.AccessibleName = null;
            resources.ApplyResources(this.grpTitleFont, "grpTitleFont");
            this.grpTitleFont.BackgroundImage = null;
            this.grpTitleFont.Controls.Add(this.label5);
            this.grpTitleFont.Controls.Add(this.cmbFontSize);
            this.grpTitleFont.Controls.Add(this.label4);
            this.grpTitleFont.Controls.Add(this.cmbFontName);
            this.grpTitleFont.Font = null;
            this.grpTitleFont.Name = "grpTitleFont";
            this.grpTitleFont.TabStop = false;
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.AccessibleDescription = null;
            this.cmbFontSize.AccessibleName = null;
            resources.ApplyResources(this.cmbFontSize, "cmbFontSize");
            this.cmbFontSize.BackgroundImage = null;
            this.cmbFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontSize.Font = null;
            this.cmbFontSize.FormattingEnabled = true;
            this.cmbFontSize.Items.AddRange(new object[] {
            resources.GetString("cmbFontSize.Items"),
            resources.GetString("cmbFontSize.Items1"),
            resources.GetString("cmbFontSize.Items2"),
            resources.GetString("cmbFontSize.Items3"),
            resources.GetString("cmbFontSize.Items4"),
            resources.GetString("cmbFontSize.Items5"),
            resources.GetString("cmbFontSize.Items6")});
            this.cmbFontSize.Name = "cmbFontSize";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // cmbFontName
            // 
            this.cmbFontName.AccessibleDescription = null;
            this.cmbFontName.AccessibleName = null;
            resources.ApplyResources(this.cmbFontName, "cmbFontName");
            this.cmbFontName.BackgroundImage = null;
            this.cmbFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontName.Font = null;
            this.cmbFontName.FormattingEnabled = true;
            this.cmbFontName.Name = "cmbFontName";
            // 
            // grpTitle
            // 
            this.grpTitle.AccessibleDescription = null;
            this.grpTitle.AccessibleName = null;
            resources.ApplyResources(this.grpTitle, "grpTitle");
            this.grpTitle.BackgroundImage = null;
            this.grpTitle.Controls.Add(this.txtTitle);
            this.grpTitle.Controls.Add(this.rdbSetTitle);
            this.grpTitle.Controls.Add(this.rdbDirIsTitle);
            this.grpTitle.Font = null;
            this.grpTitle.Name = "grpTitle";
            this.grpTitle.TabStop = false;
            // 
            // txtTitle
            // 
            this.txtTitle.AccessibleDescription = null;
            this.txtTitle.AccessibleName = null;
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.BackgroundImage = null;
            this.txtTitle.Font = null;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            // 
            // rdbSetTitle
            // 
            this.rdbSetTitle.AccessibleDescription = null;
            this.rdbSetTitle.AccessibleName = null;
            resources.ApplyResources(this.rdbSetTitle, "rdbSetTitle");
            this.rdbSetTitle.BackgroundImage = null;
            this.rdbSetTitle.Font = null;
            this.rdbSetTitle.Name = "rdbSetTitle";
            this.rdbSetTitle.UseVisualStyleBackColor = true;
            this.rdbSetTitle.CheckedChanged += new System.EventHandler(this.rdbSetTitle_CheckedChanged);
            // 
            // rdbDirIsTitle
            // 
            this.rdbDirIsTitle.AccessibleDescription = null;
            this.rdbDirIsTitle.AccessibleName = null;
            resources.ApplyResources(this.rdbDirIsTitle, "rdbDirIsTitle");
            this.rdbDirIsTitle.BackgroundImage = null;
            this.rdbDirIsTitle.Checked = true;
            this.rdbDirIsTitle.Font = null;
            this.rdbDirIsTitle.Name = "rdbDirIsTitle";
            this.rdbDirIsTitle.TabStop = true;
            this.rdbDirIsTitle.UseVisualStyleBackColor = true;
            this.rdbDirIsTitle.CheckedChanged += new System.EventHandler(this.rdbDirIsTitle_CheckedChanged);
            // 
            // chkPrintTitle
            // 
            this.chkPrintTitle.AccessibleDescription = null;
            this.chkPrintTitle.AccessibleName = null;
            resources.ApplyResources(this.chkPrintTitle, "chkPrintTitle");
            this.chkPrintTitle.BackgroundImage = null;
            this.chkPrintTitle.Font = null;
            this.chkPrintTitle.Name = "chkPrintTitle";
            this.chkPrintTitle.UseVisualStyleBackColor = true;
            this.chkPrintTitle.CheckedChanged += new System.EventHandler(this.chkPrintTitle_CheckedChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.AccessibleDescription = null;
            this.btnPrint.AccessibleName = null;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.BackgroundImage = null;
            this.btnPrint.Font = null;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleDescription = null;
            this.btnApply.AccessibleName = null;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.BackgroundImage = null;
            this.btnApply.Font = null;
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrintOption
            // 
            this.btnPrintOption.AccessibleDescription = null;
            this.btnPrintOption.AccessibleName = null;
            resources.ApplyResources(this.btnPrintOption, "btnPrintOption");
            this.btnPrintOption.BackgroundImage = null;
            this.btnPrintOption.Font = null;
            this.btnPrintOption.Name = "btnPrintOption";
            this.btnPrintOption.UseVisualStyleBackColor = true;
            this.btnPrintOption.Click += new System.EventHandler(this.btnPrintOption_Click);
            // 
            // sltPreviewContainer
            // 
            this.sltPreviewContainer.AccessibleDescription = null;
            this.sltPreviewContainer.AccessibleName = null;
            resources.ApplyResources(this.sltPreviewContainer, "sltPreviewContainer");
            this.sltPreviewContainer.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.sltPreviewContainer.BackgroundImage = null;
            this.sltPreviewContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sltPreviewContainer.Font = null;
            this.sltPreviewContainer.Name = "sltPreviewContainer";
            // 
            // sltPreviewContainer.Panel1
            // 
            this.sltPreviewContainer.Panel1.AccessibleDescription = null;
            this.sltPreviewContainer.Panel1.AccessibleName = null;
            resources.ApplyResources(this.sltPreviewContainer.Panel1, "sltPreviewContainer.Panel1");
            this.sltPreviewContainer.Panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.sltPreviewContainer.Panel1.BackgroundImage = null;
            this.sltPreviewContainer.Panel1.Controls.Add(this.btnPrev);
            this.sltPreviewContainer.Panel1.Controls.Add(this.btnNext);
            this.sltPreviewContainer.Panel1.Font = null;
            // 
            // sltPreviewContainer.Panel2
            // 
            this.sltPreviewContainer.Panel2.AccessibleDescription = null;
            this.sltPreviewContainer.Panel2.AccessibleName = null;
            resources.ApplyResources(this.sltPreviewContainer.Panel2, "sltPreviewContainer.Panel2");
            this.sltPreviewContainer.Panel2.BackgroundImage = null;
            this.sltPreviewContainer.Panel2.Controls.Add(this.ppcPrintPreview);
            this.sltPreviewContainer.Panel2.Font = null;
            // 
            // btnPrev
            // 
            this.btnPrev.AccessibleDescription = null;
            this.btnPrev.AccessibleName = null;
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrev.BackgroundImage = null;
            this.btnPrev.Font = null;
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.AccessibleDescription = null;
            this.btnNext.AccessibleName = null;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.BackColor = System.Drawing.SystemColors.Control;
            this.btnNext.BackgroundImage = null;
            this.btnNext.Font = null;
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // ppcPrintPreview
            // 
            this.ppcPrintPreview.AccessibleDescription = null;
            this.ppcPrintPreview.AccessibleName = null;
            resources.ApplyResources(this.ppcPrintPreview, "ppcPrintPreview");
            this.ppcPrintPreview.BackgroundImage = null;
            this.ppcPrintPreview.Font = null;
            this.ppcPrintPreview.Name = "ppcPrintPreview";
            // 
            // menuStrip1
            // 
            this.menuStrip1.AccessibleDescription = null;
            this.menuStrip1.AccessibleName = null;
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.BackgroundImage = null;
            this.menuStrip1.Font = null;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmView});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsmView
            // 
            this.tsmView.AccessibleDescription = null;
            this.tsmView.AccessibleName = null;
            resources.ApplyResources(this.tsmView, "tsmView");
            this.tsmView.BackgroundImage = null;
            this.tsmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmPrintPreviewItem});
            this.tsmView.Name = "tsmView";
            this.tsmView.ShortcutKeyDisplayString = null;
            // 
            // tsmPrintPreviewItem
            // 
            this.tsmPrintPreviewItem.AccessibleDescription = null;
            this.tsmPrintPreviewItem.AccessibleName = null;
            resources.ApplyResources(this.tsmPrintPreviewItem, "tsmPrintPreviewItem");
            this.tsmPrintPreviewItem.BackgroundImage = null;
            this.tsmPrintPreviewItem.CheckOnClick = true;
            this.tsmPrintPreviewItem.Name = "tsmPrintPreviewItem";
            this.tsmPrintPreviewItem.ShortcutKeyDisplayString = null;
            this.tsmPrintPreviewItem.Click += new System.EventHandler(this.tsmPrintPreviewItem_Click);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // PrintForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.menuStrip1);
            this.Icon = null;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "PrintForm";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PrintForm_FormClosed);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.grpMemoColor.ResumeLayout(false);
            this.grpMemoColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFrameColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBackColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTextColor)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.grpTitleFont.ResumeLayout(false);
            this.grpTitleFont.PerformLayout();
            this.grpTitle.ResumeLayout(false);
            this.grpTitle.PerformLayout();
            this.sltPreviewContainer.Panel1.ResumeLayout(false);
            this.sltPreviewContainer.Panel2.ResumeLayout(false);
            this.sltPreviewContainer.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPrintImgNum;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkPrintMemo;
        private System.Windows.Forms.Button btnPrintOption;
        private System.Windows.Forms.ComboBox cmbPageNum;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox chkTransparent;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.PrintPreviewControl ppcPrintPreview;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.CheckBox chkPrintFileName;
        private System.Windows.Forms.CheckBox chkPrintPageNo;
        private System.Windows.Forms.CheckBox chkPrintToday;
        private System.Windows.Forms.CheckBox chkPrintMakeDate;
        private System.Windows.Forms.CheckBox chkPrintImgFrame;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckBox chkPrintTitle;
        private System.Windows.Forms.GroupBox grpMemoColor;
        private System.Windows.Forms.Button btnTextColor;
        private System.Windows.Forms.PictureBox picTextColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnFrameColor;
        private System.Windows.Forms.PictureBox picFrameColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.PictureBox picBackColor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpTitle;
        private System.Windows.Forms.RadioButton rdbSetTitle;
        private System.Windows.Forms.RadioButton rdbDirIsTitle;
        private System.Windows.Forms.GroupBox grpTitleFont;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbFontSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbFontName;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.CheckBox chkPrintMemoFrame;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmView;
        private System.Windows.Forms.ToolStripMenuItem tsmPrintPreviewItem;
        private System.Windows.Forms.SplitContainer sltPreviewContainer;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.PrintDialog printDialog;
    }
}
