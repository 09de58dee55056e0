namespace QuickCalc
{
    partial class PrintAttributesDlg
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
            this.gvParameters = new Telerik.WinControls.UI.RadGridView();
            this.lValue = new Telerik.WinControls.UI.RadLabel();
            this.edValueBool = new Telerik.WinControls.UI.RadCheckBox();
            this.edValueDateTime = new Telerik.WinControls.UI.RadDateTimePicker();
            this.edValueNumber = new Telerik.WinControls.UI.RadSpinEditor();
            this.edValueString = new Telerik.WinControls.UI.RadTextBox();
            this.btReset = new Telerik.WinControls.UI.RadButton();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvParameters.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edValueBool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edValueDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edValueNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edValueString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvParameters
            // 
            this.gvParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gvParameters.Location = new System.Drawing.Point(12, 12);
            this.gvParameters.MasterTemplate.AllowAddNewRow = false;
            this.gvParameters.MasterTemplate.AllowDeleteRow = false;
            this.gvParameters.MasterTemplate.AllowEditRow = false;
            this.gvParameters.MasterTemplate.AutoGenerateColumns = false;
            this.gvParameters.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvParameters.Name = "gvParameters";
            this.gvParameters.ReadOnly = true;
            this.gvParameters.ShowGroupPanel = false;
            this.gvParameters.Size = new System.Drawing.Size(456, 280);
            this.gvParameters.TabIndex = 0;
            this.gvParameters.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvParameters_CellFormatting);
            this.gvParameters.SelectionChanged += new System.EventHandler(this.gvParameters_SelectionChanged);
            // 
            // lValue
            // 
            this.lValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lValue.Location = new System.Drawing.Point(12, 306);
            this.lValue.Name = "lValue";
            this.lValue.Size = new System.Drawing.Size(100, 18);
            this.lValue.TabIndex = 1;
            this.lValue.Text = QuickCalc.Properties.Resources.Title_Value;
            // 
            // edValueBool
            // 
            this.edValueBool.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edValueBool.Location = new System.Drawing.Point(118, 306);
            this.edValueBool.Name = "edValueBool";
            this.edValueBool.Size = new System.Drawing.Size(18, 18);
            this.edValueBool.TabIndex = 2;
            this.edValueBool.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.edValueBool_ToggleStateChanged);
            // 
            // edValueDateTime
            // 
            this.edValueDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edValueDateTime.Location = new System.Drawing.Point(118, 304);
            this.edValueDateTime.Name = "edValueDateTime";
            this.edValueDateTime.Size = new System.Drawing.Size(160, 20);
            this.edValueDateTime.TabIndex = 3;
            this.edValueDateTime.ValueChanged += new System.EventHandler(this.edValueDateTime_ValueChanged);
            // 
            // edValueNumber
            // 
            this.edValueNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edValueNumber.Location = new System.Drawing.Point(118, 304);
            this.edValueNumber.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.edValueNumber.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
            this.edValueNumber.Name = "edValueNumber";
            this.edValueNumber.Size = new System.Drawing.Size(160, 20);
            this.edValueNumber.TabIndex = 4;
            this.edValueNumber.ValueChanged += new System.EventHandler(this.edValueNumber_ValueChanged);
            // 
            // edValueString
            // 
            this.edValueString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edValueString.Location = new System.Drawing.Point(118, 304);
            this.edValueString.Name = "edValueString";
            this.edValueString.Size = new System.Drawing.Size(350, 20);
            this.edValueString.TabIndex = 5;
            this.edValueString.TextChanged += new System.EventHandler(this.edValueString_TextChanged);
            // 
            // btReset
            // 
            this.btReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btReset.Location = new System.Drawing.Point(12, 364);
            this.btReset.Name = "btReset";
            this.btReset.Size = new System.Drawing.Size(95, 24);
            this.btReset.TabIndex = 6;
            this.btReset.Text = "btReset";
            this.btReset.Click += new System.EventHandler(this.btReset_Click);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(373, 364);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(95, 24);
            this.btOK.TabIndex = 7;
            this.btOK.Text = QuickCalc.Properties.Resources.Text_OKButton;
            // 
            // PrintAttributesDlg
            // 
            this.AcceptButton = this.btOK;
            this.ClientSize = new System.Drawing.Size(480, 400);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btReset);
            this.Controls.Add(this.edValueString);
            this.Controls.Add(this.edValueNumber);
            this.Controls.Add(this.edValueDateTime);
            this.Controls.Add(this.edValueBool);
            this.Controls.Add(this.lValue);
            this.Controls.Add(this.gvParameters);
            this.Icon = QuickCalc.Properties.Resources.QuickCalcIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "PrintAttributesDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PrintAttributesDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintAttributesDlg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gvParameters.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edValueBool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edValueDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edValueNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edValueString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadGridView gvParameters;
        private Telerik.WinControls.UI.RadLabel lValue;
        private Telerik.WinControls.UI.RadCheckBox edValueBool;
        private Telerik.WinControls.UI.RadDateTimePicker edValueDateTime;
        private Telerik.WinControls.UI.RadSpinEditor edValueNumber;
        private Telerik.WinControls.UI.RadTextBox edValueString;
        private Telerik.WinControls.UI.RadButton btReset;
        private Telerik.WinControls.UI.RadButton btOK;
    }
}
