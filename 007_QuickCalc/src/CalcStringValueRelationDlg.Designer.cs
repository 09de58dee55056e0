namespace QuickCalc
{
    partial class CalcStringValueRelationDlg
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
            this.rbValuesFromCalcStrings = new Telerik.WinControls.UI.RadRadioButton();
            this.rbCalcStringsFromValues = new Telerik.WinControls.UI.RadRadioButton();
            this.cbCatalogue = new Telerik.WinControls.UI.RadCheckBox();
            this.cbProject = new Telerik.WinControls.UI.RadCheckBox();
            this.cbOnlyCurrentPriceSet = new Telerik.WinControls.UI.RadCheckBox();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.rbValuesFromCalcStrings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCalcStringsFromValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCatalogue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnlyCurrentPriceSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rbValuesFromCalcStrings
            // 
            this.rbValuesFromCalcStrings.Location = new System.Drawing.Point(12, 12);
            this.rbValuesFromCalcStrings.Name = "rbValuesFromCalcStrings";
            this.rbValuesFromCalcStrings.Size = new System.Drawing.Size(356, 18);
            this.rbValuesFromCalcStrings.TabIndex = 0;
            this.rbValuesFromCalcStrings.Text = "rbValuesFromCalcStrings";
            // 
            // rbCalcStringsFromValues
            // 
            this.rbCalcStringsFromValues.Location = new System.Drawing.Point(12, 36);
            this.rbCalcStringsFromValues.Name = "rbCalcStringsFromValues";
            this.rbCalcStringsFromValues.Size = new System.Drawing.Size(356, 18);
            this.rbCalcStringsFromValues.TabIndex = 1;
            this.rbCalcStringsFromValues.Text = "rbCalcStringsFromValues";
            // 
            // cbCatalogue
            // 
            this.cbCatalogue.Location = new System.Drawing.Point(12, 68);
            this.cbCatalogue.Name = "cbCatalogue";
            this.cbCatalogue.Size = new System.Drawing.Size(356, 18);
            this.cbCatalogue.TabIndex = 2;
            this.cbCatalogue.Text = "cbCatalogue";
            this.cbCatalogue.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.Selection_Changed);
            // 
            // cbProject
            // 
            this.cbProject.Location = new System.Drawing.Point(12, 92);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(356, 18);
            this.cbProject.TabIndex = 3;
            this.cbProject.Text = "cbProject";
            this.cbProject.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.Selection_Changed);
            // 
            // cbOnlyCurrentPriceSet
            // 
            this.cbOnlyCurrentPriceSet.Location = new System.Drawing.Point(12, 124);
            this.cbOnlyCurrentPriceSet.Name = "cbOnlyCurrentPriceSet";
            this.cbOnlyCurrentPriceSet.Size = new System.Drawing.Size(356, 18);
            this.cbOnlyCurrentPriceSet.TabIndex = 4;
            this.cbOnlyCurrentPriceSet.Text = "cbOnlyCurrentPriceSet";
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(172, 160);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(95, 24);
            this.btOK.TabIndex = 5;
            this.btOK.Text = QuickCalc.Properties.Resources.Text_OKButton;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(273, 160);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(95, 24);
            this.btCancel.TabIndex = 6;
            this.btCancel.Text = QuickCalc.Properties.Resources.Text_CancelButton;
            // 
            // CalcStringValueRelationDlg
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(380, 196);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.cbOnlyCurrentPriceSet);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.cbCatalogue);
            this.Controls.Add(this.rbCalcStringsFromValues);
            this.Controls.Add(this.rbValuesFromCalcStrings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = QuickCalc.Properties.Resources.QuickCalcIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalcStringValueRelationDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CalcStringValueRelationDlg";
            ((System.ComponentModel.ISupportInitialize)(this.rbValuesFromCalcStrings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCalcStringsFromValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCatalogue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnlyCurrentPriceSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadRadioButton rbValuesFromCalcStrings;
        private Telerik.WinControls.UI.RadRadioButton rbCalcStringsFromValues;
        private Telerik.WinControls.UI.RadCheckBox cbCatalogue;
        private Telerik.WinControls.UI.RadCheckBox cbProject;
        private Telerik.WinControls.UI.RadCheckBox cbOnlyCurrentPriceSet;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;
    }
}
