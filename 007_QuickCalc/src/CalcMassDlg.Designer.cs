namespace QuickCalc
{
    partial class CalcMassDlg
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
            this.lInfo = new Telerik.WinControls.UI.RadLabel();
            this.lInfoExtra = new Telerik.WinControls.UI.RadLabel();
            this.tbCalcString = new System.Windows.Forms.RichTextBox();
            this.lResultValue = new Telerik.WinControls.UI.RadLabel();
            this.lCalcUnit = new Telerik.WinControls.UI.RadLabel();
            this.ddVariables = new Telerik.WinControls.UI.RadDropDownList();
            this.btInsertVariable = new Telerik.WinControls.UI.RadButton();
            this.btPasteExternal = new Telerik.WinControls.UI.RadButton();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.lInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lInfoExtra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lResultValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCalcUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btInsertVariable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPasteExternal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lInfo
            // 
            this.lInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lInfo.AutoSize = false;
            this.lInfo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lInfo.Location = new System.Drawing.Point(12, 12);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(436, 18);
            this.lInfo.TabIndex = 0;
            this.lInfo.Text = "";
            // 
            // lInfoExtra
            // 
            this.lInfoExtra.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lInfoExtra.AutoSize = false;
            this.lInfoExtra.Location = new System.Drawing.Point(12, 32);
            this.lInfoExtra.Name = "lInfoExtra";
            this.lInfoExtra.Size = new System.Drawing.Size(436, 18);
            this.lInfoExtra.TabIndex = 1;
            this.lInfoExtra.Text = "";
            // 
            // tbCalcString
            // 
            this.tbCalcString.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCalcString.DetectUrls = false;
            this.tbCalcString.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.tbCalcString.Location = new System.Drawing.Point(12, 56);
            this.tbCalcString.Name = "tbCalcString";
            this.tbCalcString.Size = new System.Drawing.Size(436, 90);
            this.tbCalcString.TabIndex = 2;
            this.tbCalcString.Text = "";
            this.tbCalcString.TextChanged += new System.EventHandler(this.tbCalcString_TextChanged);
            this.tbCalcString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCalcString_KeyDown);
            // 
            // lResultValue
            // 
            this.lResultValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lResultValue.AutoSize = false;
            this.lResultValue.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lResultValue.Location = new System.Drawing.Point(12, 154);
            this.lResultValue.Name = "lResultValue";
            this.lResultValue.Size = new System.Drawing.Size(330, 22);
            this.lResultValue.TabIndex = 3;
            this.lResultValue.Text = "";
            // 
            // lCalcUnit
            // 
            this.lCalcUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lCalcUnit.AutoSize = false;
            this.lCalcUnit.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lCalcUnit.Location = new System.Drawing.Point(348, 154);
            this.lCalcUnit.Name = "lCalcUnit";
            this.lCalcUnit.Size = new System.Drawing.Size(100, 22);
            this.lCalcUnit.TabIndex = 4;
            this.lCalcUnit.Text = "";
            // 
            // ddVariables
            // 
            this.ddVariables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ddVariables.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddVariables.Location = new System.Drawing.Point(12, 184);
            this.ddVariables.Name = "ddVariables";
            this.ddVariables.Size = new System.Drawing.Size(330, 20);
            this.ddVariables.TabIndex = 5;
            // 
            // btInsertVariable
            // 
            this.btInsertVariable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btInsertVariable.Location = new System.Drawing.Point(348, 182);
            this.btInsertVariable.Name = "btInsertVariable";
            this.btInsertVariable.Size = new System.Drawing.Size(100, 24);
            this.btInsertVariable.TabIndex = 6;
            this.btInsertVariable.Text = "btInsertVariable";
            this.btInsertVariable.Click += new System.EventHandler(this.btInsertVariable_Click);
            // 
            // btPasteExternal
            // 
            this.btPasteExternal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btPasteExternal.Location = new System.Drawing.Point(12, 222);
            this.btPasteExternal.Name = "btPasteExternal";
            this.btPasteExternal.Size = new System.Drawing.Size(120, 24);
            this.btPasteExternal.TabIndex = 7;
            this.btPasteExternal.Text = QuickCalc.Properties.Resources.String_Cmd_Paste;
            this.btPasteExternal.Click += new System.EventHandler(this.btPasteExternal_Click);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(252, 222);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(95, 24);
            this.btOK.TabIndex = 8;
            this.btOK.Text = QuickCalc.Properties.Resources.Text_OKButton;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(353, 222);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(95, 24);
            this.btCancel.TabIndex = 9;
            this.btCancel.Text = QuickCalc.Properties.Resources.Text_CancelButton;
            // 
            // CalcMassDlg
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(460, 258);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btPasteExternal);
            this.Controls.Add(this.btInsertVariable);
            this.Controls.Add(this.ddVariables);
            this.Controls.Add(this.lCalcUnit);
            this.Controls.Add(this.lResultValue);
            this.Controls.Add(this.tbCalcString);
            this.Controls.Add(this.lInfoExtra);
            this.Controls.Add(this.lInfo);
            this.Icon = QuickCalc.Properties.Resources.QuickCalcIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 260);
            this.Name = "CalcMassDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = QuickCalc.Properties.Resources.Title_CalcDialog;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalcMassDlg_FormClosing);
            this.Load += new System.EventHandler(this.CalcMassDlg_Load);
            this.Move += new System.EventHandler(this.CalcMassDlg_Move);
            this.Resize += new System.EventHandler(this.CalcMassDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.lInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lInfoExtra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lResultValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCalcUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btInsertVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPasteExternal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel lInfo;
        private Telerik.WinControls.UI.RadLabel lInfoExtra;
        private System.Windows.Forms.RichTextBox tbCalcString;
        private Telerik.WinControls.UI.RadLabel lResultValue;
        private Telerik.WinControls.UI.RadLabel lCalcUnit;
        private Telerik.WinControls.UI.RadDropDownList ddVariables;
        private Telerik.WinControls.UI.RadButton btInsertVariable;
        private Telerik.WinControls.UI.RadButton btPasteExternal;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;
    }
}
