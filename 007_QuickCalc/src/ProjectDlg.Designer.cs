namespace QuickCalc
{
    partial class ProjectDlg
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
            this.lLongName = new Telerik.WinControls.UI.RadLabel();
            this.tbLongName = new Telerik.WinControls.UI.RadTextBox();
            this.lDescription = new Telerik.WinControls.UI.RadLabel();
            this.tbDescription = new Telerik.WinControls.UI.RadTextBox();
            this.lNote = new Telerik.WinControls.UI.RadLabel();
            this.tbNote = new Telerik.WinControls.UI.RadTextBox();
            this.lID = new Telerik.WinControls.UI.RadLabel();
            this.lIDValue = new Telerik.WinControls.UI.RadLabel();
            this.lPriceBase = new Telerik.WinControls.UI.RadLabel();
            this.dtPriceBase = new Telerik.WinControls.UI.RadDateTimePicker();
            this.lML = new Telerik.WinControls.UI.RadLabel();
            this.seML = new Telerik.WinControls.UI.RadSpinEditor();
            this.lVAT = new Telerik.WinControls.UI.RadLabel();
            this.seVAT = new Telerik.WinControls.UI.RadSpinEditor();
            this.lDiscount = new Telerik.WinControls.UI.RadLabel();
            this.seDiscount = new Telerik.WinControls.UI.RadSpinEditor();
            this.cbUseDiscount = new Telerik.WinControls.UI.RadCheckBox();
            this.lCurrency = new Telerik.WinControls.UI.RadLabel();
            this.tbCurrency = new Telerik.WinControls.UI.RadTextBox();
            this.lCurrencyUnitShort = new Telerik.WinControls.UI.RadLabel();
            this.tbCurrencyShort = new Telerik.WinControls.UI.RadTextBox();
            this.lPricegroups = new Telerik.WinControls.UI.RadLabel();
            this.rbPriceGroupsOnLBGroups = new Telerik.WinControls.UI.RadRadioButton();
            this.rbPriceGroupsOnProductGroups = new Telerik.WinControls.UI.RadRadioButton();
            this.btAttributes = new Telerik.WinControls.UI.RadButton();
            this.btImages = new Telerik.WinControls.UI.RadButton();
            this.btVariables = new Telerik.WinControls.UI.RadButton();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.lName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLongName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLongName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lIDValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPriceBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPriceBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDiscount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDiscount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseDiscount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCurrencyUnitShort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCurrencyShort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPricegroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPriceGroupsOnLBGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPriceGroupsOnProductGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lName
            // 
            this.lName.Location = new System.Drawing.Point(12, 14);
            this.lName.Size = new System.Drawing.Size(110, 18);
            this.lName.Text = QuickCalc.Properties.Resources.Title_Name;
            this.lName.Name = "lName";
            this.lName.TabIndex = 0;
            // 
            // tbName
            // 
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbName.Location = new System.Drawing.Point(128, 12);
            this.tbName.Size = new System.Drawing.Size(350, 20);
            this.tbName.MaxLength = 79;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            this.tbName.Name = "tbName";
            this.tbName.TabIndex = 1;
            // 
            // lLongName
            // 
            this.lLongName.Location = new System.Drawing.Point(12, 40);
            this.lLongName.Size = new System.Drawing.Size(110, 18);
            this.lLongName.Text = "lLongName";
            this.lLongName.Name = "lLongName";
            this.lLongName.TabIndex = 2;
            // 
            // tbLongName
            // 
            this.tbLongName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLongName.Location = new System.Drawing.Point(128, 38);
            this.tbLongName.Size = new System.Drawing.Size(350, 20);
            this.tbLongName.Name = "tbLongName";
            this.tbLongName.TabIndex = 3;
            // 
            // lDescription
            // 
            this.lDescription.Location = new System.Drawing.Point(12, 66);
            this.lDescription.Size = new System.Drawing.Size(110, 18);
            this.lDescription.Text = QuickCalc.Properties.Resources.Title_Description;
            this.lDescription.Name = "lDescription";
            this.lDescription.TabIndex = 4;
            // 
            // tbDescription
            // 
            this.tbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDescription.Location = new System.Drawing.Point(128, 64);
            this.tbDescription.AutoSize = false;
            this.tbDescription.Multiline = true;
            this.tbDescription.Size = new System.Drawing.Size(350, 50);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.TabIndex = 5;
            // 
            // lNote
            // 
            this.lNote.Location = new System.Drawing.Point(12, 122);
            this.lNote.Size = new System.Drawing.Size(110, 18);
            this.lNote.Text = QuickCalc.Properties.Resources.Title_Note;
            this.lNote.Name = "lNote";
            this.lNote.TabIndex = 6;
            // 
            // tbNote
            // 
            this.tbNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNote.Location = new System.Drawing.Point(128, 120);
            this.tbNote.AutoSize = false;
            this.tbNote.Multiline = true;
            this.tbNote.Size = new System.Drawing.Size(350, 50);
            this.tbNote.Name = "tbNote";
            this.tbNote.TabIndex = 7;
            // 
            // lID
            // 
            this.lID.Location = new System.Drawing.Point(12, 178);
            this.lID.Size = new System.Drawing.Size(110, 18);
            this.lID.Text = "lID";
            this.lID.Name = "lID";
            this.lID.TabIndex = 8;
            // 
            // lIDValue
            // 
            this.lIDValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lIDValue.Location = new System.Drawing.Point(128, 176);
            this.lIDValue.Size = new System.Drawing.Size(350, 20);
            this.lIDValue.Text = "";
            this.lIDValue.Name = "lIDValue";
            this.lIDValue.TabIndex = 9;
            // 
            // lPriceBase
            // 
            this.lPriceBase.Location = new System.Drawing.Point(12, 204);
            this.lPriceBase.Size = new System.Drawing.Size(110, 18);
            this.lPriceBase.Text = "lPriceBase";
            this.lPriceBase.Name = "lPriceBase";
            this.lPriceBase.TabIndex = 10;
            // 
            // dtPriceBase
            // 
            this.dtPriceBase.Location = new System.Drawing.Point(128, 202);
            this.dtPriceBase.Size = new System.Drawing.Size(120, 20);
            this.dtPriceBase.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPriceBase.Name = "dtPriceBase";
            this.dtPriceBase.TabIndex = 11;
            // 
            // lML
            // 
            this.lML.Location = new System.Drawing.Point(12, 230);
            this.lML.Size = new System.Drawing.Size(110, 18);
            this.lML.Text = "lML";
            this.lML.Name = "lML";
            this.lML.TabIndex = 12;
            // 
            // seML
            // 
            this.seML.Location = new System.Drawing.Point(128, 228);
            this.seML.Size = new System.Drawing.Size(120, 20);
            this.seML.DecimalPlaces = 2;
            this.seML.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.seML.Name = "seML";
            this.seML.TabIndex = 13;
            // 
            // lVAT
            // 
            this.lVAT.Location = new System.Drawing.Point(12, 256);
            this.lVAT.Size = new System.Drawing.Size(110, 18);
            this.lVAT.Text = "lVAT";
            this.lVAT.Name = "lVAT";
            this.lVAT.TabIndex = 14;
            // 
            // seVAT
            // 
            this.seVAT.Location = new System.Drawing.Point(128, 254);
            this.seVAT.Size = new System.Drawing.Size(120, 20);
            this.seVAT.DecimalPlaces = 2;
            this.seVAT.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.seVAT.Name = "seVAT";
            this.seVAT.TabIndex = 15;
            // 
            // lDiscount
            // 
            this.lDiscount.Location = new System.Drawing.Point(12, 282);
            this.lDiscount.Size = new System.Drawing.Size(110, 18);
            this.lDiscount.Text = "lDiscount";
            this.lDiscount.Name = "lDiscount";
            this.lDiscount.TabIndex = 16;
            // 
            // seDiscount
            // 
            this.seDiscount.Location = new System.Drawing.Point(128, 280);
            this.seDiscount.Size = new System.Drawing.Size(120, 20);
            this.seDiscount.DecimalPlaces = 2;
            this.seDiscount.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.seDiscount.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.seDiscount.Name = "seDiscount";
            this.seDiscount.TabIndex = 17;
            // 
            // cbUseDiscount
            // 
            this.cbUseDiscount.Location = new System.Drawing.Point(260, 281);
            this.cbUseDiscount.Size = new System.Drawing.Size(200, 18);
            this.cbUseDiscount.Text = "cbUseDiscount";
            this.cbUseDiscount.Name = "cbUseDiscount";
            this.cbUseDiscount.TabIndex = 18;
            // 
            // lCurrency
            // 
            this.lCurrency.Location = new System.Drawing.Point(12, 308);
            this.lCurrency.Size = new System.Drawing.Size(110, 18);
            this.lCurrency.Text = "lCurrency";
            this.lCurrency.Name = "lCurrency";
            this.lCurrency.TabIndex = 19;
            // 
            // tbCurrency
            // 
            this.tbCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCurrency.Location = new System.Drawing.Point(128, 306);
            this.tbCurrency.Size = new System.Drawing.Size(350, 20);
            this.tbCurrency.Name = "tbCurrency";
            this.tbCurrency.TabIndex = 20;
            // 
            // lCurrencyUnitShort
            // 
            this.lCurrencyUnitShort.Location = new System.Drawing.Point(12, 334);
            this.lCurrencyUnitShort.Size = new System.Drawing.Size(110, 18);
            this.lCurrencyUnitShort.Text = "lCurrencyUnitShort";
            this.lCurrencyUnitShort.Name = "lCurrencyUnitShort";
            this.lCurrencyUnitShort.TabIndex = 21;
            // 
            // tbCurrencyShort
            // 
            this.tbCurrencyShort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCurrencyShort.Location = new System.Drawing.Point(128, 332);
            this.tbCurrencyShort.Size = new System.Drawing.Size(350, 20);
            this.tbCurrencyShort.Name = "tbCurrencyShort";
            this.tbCurrencyShort.TabIndex = 22;
            // 
            // lPricegroups
            // 
            this.lPricegroups.Location = new System.Drawing.Point(12, 360);
            this.lPricegroups.Size = new System.Drawing.Size(110, 18);
            this.lPricegroups.Text = "lPricegroups";
            this.lPricegroups.Name = "lPricegroups";
            this.lPricegroups.TabIndex = 23;
            // 
            // rbPriceGroupsOnLBGroups
            // 
            this.rbPriceGroupsOnLBGroups.Location = new System.Drawing.Point(128, 359);
            this.rbPriceGroupsOnLBGroups.Size = new System.Drawing.Size(170, 18);
            this.rbPriceGroupsOnLBGroups.Text = "rbPriceGroupsOnLBGroups";
            this.rbPriceGroupsOnLBGroups.Name = "rbPriceGroupsOnLBGroups";
            this.rbPriceGroupsOnLBGroups.TabIndex = 24;
            // 
            // rbPriceGroupsOnProductGroups
            // 
            this.rbPriceGroupsOnProductGroups.Location = new System.Drawing.Point(304, 359);
            this.rbPriceGroupsOnProductGroups.Size = new System.Drawing.Size(170, 18);
            this.rbPriceGroupsOnProductGroups.Text = "rbPriceGroupsOnProductGroups";
            this.rbPriceGroupsOnProductGroups.Name = "rbPriceGroupsOnProductGroups";
            this.rbPriceGroupsOnProductGroups.TabIndex = 25;
            // 
            // btAttributes
            // 
            this.btAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAttributes.Location = new System.Drawing.Point(12, 390);
            this.btAttributes.Size = new System.Drawing.Size(110, 24);
            this.btAttributes.Text = "btAttributes";
            this.btAttributes.Click += new System.EventHandler(this.btAttributes_Click);
            this.btAttributes.Name = "btAttributes";
            this.btAttributes.TabIndex = 26;
            // 
            // btImages
            // 
            this.btImages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btImages.Location = new System.Drawing.Point(128, 390);
            this.btImages.Size = new System.Drawing.Size(110, 24);
            this.btImages.Text = QuickCalc.Properties.Resources.Title_Images;
            this.btImages.Click += new System.EventHandler(this.btImages_Click);
            this.btImages.Name = "btImages";
            this.btImages.TabIndex = 27;
            // 
            // btVariables
            // 
            this.btVariables.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVariables.Location = new System.Drawing.Point(244, 390);
            this.btVariables.Size = new System.Drawing.Size(110, 24);
            this.btVariables.Text = QuickCalc.Properties.Resources.Title_Variable;
            this.btVariables.Click += new System.EventHandler(this.btVariables_Click);
            this.btVariables.Name = "btVariables";
            this.btVariables.TabIndex = 28;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(282, 426);
            this.btOK.Size = new System.Drawing.Size(95, 24);
            this.btOK.Text = QuickCalc.Properties.Resources.Text_OKButton;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            this.btOK.Name = "btOK";
            this.btOK.TabIndex = 29;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(383, 426);
            this.btCancel.Size = new System.Drawing.Size(95, 24);
            this.btCancel.Text = QuickCalc.Properties.Resources.Text_CancelButton;
            this.btCancel.Name = "btCancel";
            this.btCancel.TabIndex = 30;
            // 
            // ProjectDlg
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(490, 462);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btVariables);
            this.Controls.Add(this.btImages);
            this.Controls.Add(this.btAttributes);
            this.Controls.Add(this.rbPriceGroupsOnProductGroups);
            this.Controls.Add(this.rbPriceGroupsOnLBGroups);
            this.Controls.Add(this.lPricegroups);
            this.Controls.Add(this.tbCurrencyShort);
            this.Controls.Add(this.lCurrencyUnitShort);
            this.Controls.Add(this.tbCurrency);
            this.Controls.Add(this.lCurrency);
            this.Controls.Add(this.cbUseDiscount);
            this.Controls.Add(this.seDiscount);
            this.Controls.Add(this.lDiscount);
            this.Controls.Add(this.seVAT);
            this.Controls.Add(this.lVAT);
            this.Controls.Add(this.seML);
            this.Controls.Add(this.lML);
            this.Controls.Add(this.dtPriceBase);
            this.Controls.Add(this.lPriceBase);
            this.Controls.Add(this.lIDValue);
            this.Controls.Add(this.lID);
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.lNote);
            this.Controls.Add(this.tbDescription);
            this.Controls.Add(this.lDescription);
            this.Controls.Add(this.tbLongName);
            this.Controls.Add(this.lLongName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = QuickCalc.Properties.Resources.QuickCalcIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ProjectDlg";
            this.Load += new System.EventHandler(this.ProjectDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLongName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLongName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lIDValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPriceBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPriceBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCurrencyUnitShort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCurrencyShort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lPricegroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPriceGroupsOnLBGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPriceGroupsOnProductGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel lName;
        private Telerik.WinControls.UI.RadTextBox tbName;
        private Telerik.WinControls.UI.RadLabel lLongName;
        private Telerik.WinControls.UI.RadTextBox tbLongName;
        private Telerik.WinControls.UI.RadLabel lDescription;
        private Telerik.WinControls.UI.RadTextBox tbDescription;
        private Telerik.WinControls.UI.RadLabel lNote;
        private Telerik.WinControls.UI.RadTextBox tbNote;
        private Telerik.WinControls.UI.RadLabel lID;
        private Telerik.WinControls.UI.RadLabel lIDValue;
        private Telerik.WinControls.UI.RadLabel lPriceBase;
        private Telerik.WinControls.UI.RadDateTimePicker dtPriceBase;
        private Telerik.WinControls.UI.RadLabel lML;
        private Telerik.WinControls.UI.RadSpinEditor seML;
        private Telerik.WinControls.UI.RadLabel lVAT;
        private Telerik.WinControls.UI.RadSpinEditor seVAT;
        private Telerik.WinControls.UI.RadLabel lDiscount;
        private Telerik.WinControls.UI.RadSpinEditor seDiscount;
        private Telerik.WinControls.UI.RadCheckBox cbUseDiscount;
        private Telerik.WinControls.UI.RadLabel lCurrency;
        private Telerik.WinControls.UI.RadTextBox tbCurrency;
        private Telerik.WinControls.UI.RadLabel lCurrencyUnitShort;
        private Telerik.WinControls.UI.RadTextBox tbCurrencyShort;
        private Telerik.WinControls.UI.RadLabel lPricegroups;
        private Telerik.WinControls.UI.RadRadioButton rbPriceGroupsOnLBGroups;
        private Telerik.WinControls.UI.RadRadioButton rbPriceGroupsOnProductGroups;
        private Telerik.WinControls.UI.RadButton btAttributes;
        private Telerik.WinControls.UI.RadButton btImages;
        private Telerik.WinControls.UI.RadButton btVariables;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;
    }
}
