namespace RALVIRIX.ME1.src
{
    partial class AboutBox
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picME1;
        private System.Windows.Forms.Label lblVersionInfo;
        private System.Windows.Forms.GroupBox grpVersion;
        private System.Windows.Forms.Button btnOK;

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.picME1 = new System.Windows.Forms.PictureBox();
            this.lblVersionInfo = new System.Windows.Forms.Label();
            this.grpVersion = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picME1)).BeginInit();
            this.grpVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // picME1
            // 
            this.picME1.AccessibleDescription = null;
            this.picME1.AccessibleName = null;
            resources.ApplyResources(this.picME1, "picME1");
            this.picME1.BackgroundImage = null;
            this.picME1.Font = null;
            this.picME1.ImageLocation = null;
            this.picME1.Name = "picME1";
            this.picME1.TabStop = false;
            // 
            // lblVersionInfo
            // 
            this.lblVersionInfo.AccessibleDescription = null;
            this.lblVersionInfo.AccessibleName = null;
            resources.ApplyResources(this.lblVersionInfo, "lblVersionInfo");
            this.lblVersionInfo.Font = null;
            this.lblVersionInfo.Name = "lblVersionInfo";
            // 
            // grpVersion
            // 
            this.grpVersion.AccessibleDescription = null;
            this.grpVersion.AccessibleName = null;
            resources.ApplyResources(this.grpVersion, "grpVersion");
            this.grpVersion.BackgroundImage = null;
            this.grpVersion.Controls.Add(this.lblVersionInfo);
            this.grpVersion.Controls.Add(this.picME1);
            this.grpVersion.Font = null;
            this.grpVersion.Name = "grpVersion";
            this.grpVersion.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.picME1)).EndInit();
            this.grpVersion.ResumeLayout(false);
            this.grpVersion.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
