namespace QuickCalc {
    partial class InfoCtrl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.gbUpdate = new Telerik.WinControls.UI.RadGroupBox();
            this.lLocalVersionTitle = new Telerik.WinControls.UI.RadLabel();
            this.lLocalVersion = new Telerik.WinControls.UI.RadLabel();
            this.lRemoteVersionTitle = new Telerik.WinControls.UI.RadLabel();
            this.lRemoteVersion = new Telerik.WinControls.UI.RadLabel();
            this.lUpdateDescription = new Telerik.WinControls.UI.RadLabel();
            this.lUpdateStatus = new Telerik.WinControls.UI.RadLabel();
            this.btDownload = new Telerik.WinControls.UI.RadButton();
            this.gbUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbUpdate
            // 
            this.gbUpdate.Controls.Add(this.lLocalVersionTitle);
            this.gbUpdate.Controls.Add(this.lLocalVersion);
            this.gbUpdate.Controls.Add(this.lRemoteVersionTitle);
            this.gbUpdate.Controls.Add(this.lRemoteVersion);
            this.gbUpdate.Controls.Add(this.lUpdateDescription);
            this.gbUpdate.Controls.Add(this.lUpdateStatus);
            this.gbUpdate.Controls.Add(this.btDownload);
            this.gbUpdate.HeaderText = "gbUpdate";
            this.gbUpdate.Location = new System.Drawing.Point(10, 10);
            this.gbUpdate.Name = "gbUpdate";
            this.gbUpdate.Size = new System.Drawing.Size(500, 220);
            // 
            // lLocalVersionTitle
            // 
            this.lLocalVersionTitle.Location = new System.Drawing.Point(10, 28);
            this.lLocalVersionTitle.Name = "lLocalVersionTitle";
            this.lLocalVersionTitle.Size = new System.Drawing.Size(140, 18);
            this.lLocalVersionTitle.Text = "lLocalVersionTitle";
            // 
            // lLocalVersion
            // 
            this.lLocalVersion.Location = new System.Drawing.Point(160, 28);
            this.lLocalVersion.Name = "lLocalVersion";
            this.lLocalVersion.Size = new System.Drawing.Size(200, 18);
            // 
            // lRemoteVersionTitle
            // 
            this.lRemoteVersionTitle.Location = new System.Drawing.Point(10, 52);
            this.lRemoteVersionTitle.Name = "lRemoteVersionTitle";
            this.lRemoteVersionTitle.Size = new System.Drawing.Size(140, 18);
            this.lRemoteVersionTitle.Text = "lRemoteVersionTitle";
            // 
            // lRemoteVersion
            // 
            this.lRemoteVersion.Location = new System.Drawing.Point(160, 52);
            this.lRemoteVersion.Name = "lRemoteVersion";
            this.lRemoteVersion.Size = new System.Drawing.Size(200, 18);
            // 
            // lUpdateDescription
            // 
            this.lUpdateDescription.AutoSize = false;
            this.lUpdateDescription.Location = new System.Drawing.Point(10, 80);
            this.lUpdateDescription.Name = "lUpdateDescription";
            this.lUpdateDescription.Size = new System.Drawing.Size(480, 90);
            // 
            // lUpdateStatus
            // 
            this.lUpdateStatus.Location = new System.Drawing.Point(10, 184);
            this.lUpdateStatus.Name = "lUpdateStatus";
            this.lUpdateStatus.Size = new System.Drawing.Size(350, 18);
            // 
            // btDownload
            // 
            this.btDownload.Enabled = false;
            this.btDownload.Location = new System.Drawing.Point(380, 180);
            this.btDownload.Name = "btDownload";
            this.btDownload.Size = new System.Drawing.Size(110, 24);
            this.btDownload.Text = "btDownload";
            this.btDownload.Click += new System.EventHandler(this.btDownload_Click);
            // 
            // InfoCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbUpdate);
            this.Name = "InfoCtrl";
            this.Size = new System.Drawing.Size(520, 240);
            this.Load += new System.EventHandler(this.InfoCtrl_Load);
            this.gbUpdate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGroupBox gbUpdate;
        private Telerik.WinControls.UI.RadLabel lLocalVersionTitle;
        private Telerik.WinControls.UI.RadLabel lLocalVersion;
        private Telerik.WinControls.UI.RadLabel lRemoteVersionTitle;
        private Telerik.WinControls.UI.RadLabel lRemoteVersion;
        private Telerik.WinControls.UI.RadLabel lUpdateDescription;
        private Telerik.WinControls.UI.RadLabel lUpdateStatus;
        private Telerik.WinControls.UI.RadButton btDownload;
    }
}
