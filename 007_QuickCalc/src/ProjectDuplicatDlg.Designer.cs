namespace QuickCalc
{
    partial class ProjectDuplicatDlg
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
            this.lName = new Telerik.WinControls.UI.RadLabel();
            this.tbName = new Telerik.WinControls.UI.RadTextBox();
            this.cbCopyElements = new Telerik.WinControls.UI.RadCheckBox();
            this.cbCopyElementsSetZero = new Telerik.WinControls.UI.RadCheckBox();
            this.cbCopyElementsKeepAmountAsText = new Telerik.WinControls.UI.RadCheckBox();
            this.cbCopyElementsRemovePictures = new Telerik.WinControls.UI.RadCheckBox();
            this.cbRemoveUnusedImages = new Telerik.WinControls.UI.RadCheckBox();
            this.cbCopySetVariablesZero = new Telerik.WinControls.UI.RadCheckBox();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.lName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopyElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopyElementsSetZero)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopyElementsKeepAmountAsText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopyElementsRemovePictures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRemoveUnusedImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopySetVariablesZero)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lName
            // 
            this.lName.Location = new System.Drawing.Point(12, 14);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(80, 18);
            this.lName.TabIndex = 0;
            this.lName.Text = QuickCalc.Properties.Resources.Title_Name;
            // 
            // tbName
            // 
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbName.Location = new System.Drawing.Point(98, 12);
            this.tbName.MaxLength = 79;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(310, 20);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.Options_Changed);
            // 
            // cbCopyElements
            // 
            this.cbCopyElements.Location = new System.Drawing.Point(12, 44);
            this.cbCopyElements.Name = "cbCopyElements";
            this.cbCopyElements.Size = new System.Drawing.Size(396, 18);
            this.cbCopyElements.TabIndex = 2;
            this.cbCopyElements.Text = "cbCopyElements";
            this.cbCopyElements.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.Options_Changed);
            this.cbCopyElements.EnabledChanged += new System.EventHandler(this.Options_Changed);
            // 
            // cbCopyElementsSetZero
            // 
            this.cbCopyElementsSetZero.Location = new System.Drawing.Point(32, 68);
            this.cbCopyElementsSetZero.Name = "cbCopyElementsSetZero";
            this.cbCopyElementsSetZero.Size = new System.Drawing.Size(376, 18);
            this.cbCopyElementsSetZero.TabIndex = 3;
            this.cbCopyElementsSetZero.Text = "cbCopyElementsSetZero";
            this.cbCopyElementsSetZero.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.Options_Changed);
            // 
            // cbCopyElementsKeepAmountAsText
            // 
            this.cbCopyElementsKeepAmountAsText.Location = new System.Drawing.Point(52, 92);
            this.cbCopyElementsKeepAmountAsText.Name = "cbCopyElementsKeepAmountAsText";
            this.cbCopyElementsKeepAmountAsText.Size = new System.Drawing.Size(356, 18);
            this.cbCopyElementsKeepAmountAsText.TabIndex = 4;
            this.cbCopyElementsKeepAmountAsText.Text = "cbCopyElementsKeepAmountAsText";
            // 
            // cbCopyElementsRemovePictures
            // 
            this.cbCopyElementsRemovePictures.Location = new System.Drawing.Point(32, 116);
            this.cbCopyElementsRemovePictures.Name = "cbCopyElementsRemovePictures";
            this.cbCopyElementsRemovePictures.Size = new System.Drawing.Size(376, 18);
            this.cbCopyElementsRemovePictures.TabIndex = 5;
            this.cbCopyElementsRemovePictures.Text = "cbCopyElementsRemovePictures";
            // 
            // cbRemoveUnusedImages
            // 
            this.cbRemoveUnusedImages.Location = new System.Drawing.Point(12, 144);
            this.cbRemoveUnusedImages.Name = "cbRemoveUnusedImages";
            this.cbRemoveUnusedImages.Size = new System.Drawing.Size(396, 18);
            this.cbRemoveUnusedImages.TabIndex = 6;
            this.cbRemoveUnusedImages.Text = "cbRemoveUnusedImages";
            // 
            // cbCopySetVariablesZero
            // 
            this.cbCopySetVariablesZero.Location = new System.Drawing.Point(12, 168);
            this.cbCopySetVariablesZero.Name = "cbCopySetVariablesZero";
            this.cbCopySetVariablesZero.Size = new System.Drawing.Size(396, 18);
            this.cbCopySetVariablesZero.TabIndex = 7;
            this.cbCopySetVariablesZero.Text = "cbCopySetVariablesZero";
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(212, 200);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(95, 24);
            this.btOK.TabIndex = 8;
            this.btOK.Text = QuickCalc.Properties.Resources.Text_OKButton;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(313, 200);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(95, 24);
            this.btCancel.TabIndex = 9;
            this.btCancel.Text = QuickCalc.Properties.Resources.Text_CancelButton;
            // 
            // ProjectDuplicatDlg
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(420, 236);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.cbCopySetVariablesZero);
            this.Controls.Add(this.cbRemoveUnusedImages);
            this.Controls.Add(this.cbCopyElementsRemovePictures);
            this.Controls.Add(this.cbCopyElementsKeepAmountAsText);
            this.Controls.Add(this.cbCopyElementsSetZero);
            this.Controls.Add(this.cbCopyElements);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = QuickCalc.Properties.Resources.QuickCalcIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectDuplicatDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ProjectDuplicatDlg";
            ((System.ComponentModel.ISupportInitialize)(this.lName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopyElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopyElementsSetZero)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopyElementsKeepAmountAsText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopyElementsRemovePictures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRemoveUnusedImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCopySetVariablesZero)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel lName;
        public Telerik.WinControls.UI.RadTextBox tbName;
        public Telerik.WinControls.UI.RadCheckBox cbCopyElements;
        public Telerik.WinControls.UI.RadCheckBox cbCopyElementsSetZero;
        public Telerik.WinControls.UI.RadCheckBox cbCopyElementsKeepAmountAsText;
        public Telerik.WinControls.UI.RadCheckBox cbCopyElementsRemovePictures;
        public Telerik.WinControls.UI.RadCheckBox cbRemoveUnusedImages;
        public Telerik.WinControls.UI.RadCheckBox cbCopySetVariablesZero;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;
    }
}
