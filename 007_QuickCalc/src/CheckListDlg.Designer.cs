namespace QuickCalc
{
    partial class CheckListDlg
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
            this.gvCheckList = new QCRadUI.QCRadGridView();
            this.lSubject = new Telerik.WinControls.UI.RadLabel();
            this.tbSubject = new Telerik.WinControls.UI.RadTextBox();
            this.lStatus = new Telerik.WinControls.UI.RadLabel();
            this.ddStatus = new Telerik.WinControls.UI.RadDropDownList();
            this.lGroup = new Telerik.WinControls.UI.RadLabel();
            this.ddGroup = new Telerik.WinControls.UI.RadDropDownList();
            this.lLG = new Telerik.WinControls.UI.RadLabel();
            this.ddLG = new Telerik.WinControls.UI.RadDropDownList();
            this.lCrossReference = new Telerik.WinControls.UI.RadLabel();
            this.tbCrossReference = new Telerik.WinControls.UI.RadTextBox();
            this.btAdd = new Telerik.WinControls.UI.RadButton();
            this.btDelete = new Telerik.WinControls.UI.RadButton();
            this.btClose = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvCheckList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCheckList.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddLG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCrossReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCrossReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvCheckList
            // 
            this.gvCheckList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gvCheckList.Location = new System.Drawing.Point(12, 12);
            this.gvCheckList.MasterTemplate.AllowAddNewRow = false;
            this.gvCheckList.MasterTemplate.AllowDeleteRow = false;
            this.gvCheckList.MasterTemplate.AllowEditRow = false;
            this.gvCheckList.MasterTemplate.AutoGenerateColumns = false;
            this.gvCheckList.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvCheckList.Name = "gvCheckList";
            this.gvCheckList.ReadOnly = true;
            this.gvCheckList.ShowGroupPanel = false;
            this.gvCheckList.Size = new System.Drawing.Size(496, 250);
            this.gvCheckList.TabIndex = 0;
            this.gvCheckList.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvCheckList_CellFormatting);
            this.gvCheckList.SelectionChanged += new System.EventHandler(this.gvCheckList_SelectionChanged);
            // 
            // lSubject
            // 
            this.lSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lSubject.Location = new System.Drawing.Point(12, 272);
            this.lSubject.Name = "lSubject";
            this.lSubject.Size = new System.Drawing.Size(100, 18);
            this.lSubject.TabIndex = 1;
            this.lSubject.Text = "lSubject";
            // 
            // tbSubject
            // 
            this.tbSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSubject.Location = new System.Drawing.Point(118, 270);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new System.Drawing.Size(390, 20);
            this.tbSubject.TabIndex = 2;
            this.tbSubject.TextChanged += new System.EventHandler(this.Item_Changed);
            this.tbSubject.Leave += new System.EventHandler(this.Item_Leave);
            // 
            // lStatus
            // 
            this.lStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lStatus.Location = new System.Drawing.Point(12, 298);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(100, 18);
            this.lStatus.TabIndex = 3;
            this.lStatus.Text = "lStatus";
            // 
            // ddStatus
            // 
            this.ddStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ddStatus.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddStatus.Location = new System.Drawing.Point(118, 296);
            this.ddStatus.Name = "ddStatus";
            this.ddStatus.Size = new System.Drawing.Size(150, 20);
            this.ddStatus.TabIndex = 4;
            this.ddStatus.SelectedValueChanged += new System.EventHandler(this.Item_Changed);
            this.ddStatus.Leave += new System.EventHandler(this.Item_Leave);
            // 
            // lGroup
            // 
            this.lGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lGroup.Location = new System.Drawing.Point(12, 324);
            this.lGroup.Name = "lGroup";
            this.lGroup.Size = new System.Drawing.Size(100, 18);
            this.lGroup.TabIndex = 5;
            this.lGroup.Text = QuickCalc.Properties.Resources.Title_Group;
            // 
            // ddGroup
            // 
            this.ddGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ddGroup.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddGroup.Location = new System.Drawing.Point(118, 322);
            this.ddGroup.Name = "ddGroup";
            this.ddGroup.Size = new System.Drawing.Size(150, 20);
            this.ddGroup.TabIndex = 6;
            this.ddGroup.SelectedValueChanged += new System.EventHandler(this.Item_Changed);
            this.ddGroup.Leave += new System.EventHandler(this.Item_Leave);
            // 
            // lLG
            // 
            this.lLG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lLG.Location = new System.Drawing.Point(280, 324);
            this.lLG.Name = "lLG";
            this.lLG.Size = new System.Drawing.Size(60, 18);
            this.lLG.TabIndex = 7;
            this.lLG.Text = "lLG";
            // 
            // ddLG
            // 
            this.ddLG.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ddLG.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddLG.Location = new System.Drawing.Point(346, 322);
            this.ddLG.Name = "ddLG";
            this.ddLG.Size = new System.Drawing.Size(162, 20);
            this.ddLG.TabIndex = 8;
            this.ddLG.SelectedValueChanged += new System.EventHandler(this.Item_Changed);
            this.ddLG.Leave += new System.EventHandler(this.Item_Leave);
            // 
            // lCrossReference
            // 
            this.lCrossReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lCrossReference.Location = new System.Drawing.Point(12, 350);
            this.lCrossReference.Name = "lCrossReference";
            this.lCrossReference.Size = new System.Drawing.Size(100, 18);
            this.lCrossReference.TabIndex = 9;
            this.lCrossReference.Text = "lCrossReference";
            // 
            // tbCrossReference
            // 
            this.tbCrossReference.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCrossReference.AutoSize = false;
            this.tbCrossReference.Location = new System.Drawing.Point(118, 348);
            this.tbCrossReference.Multiline = true;
            this.tbCrossReference.Name = "tbCrossReference";
            this.tbCrossReference.Size = new System.Drawing.Size(390, 56);
            this.tbCrossReference.TabIndex = 10;
            this.tbCrossReference.TextChanged += new System.EventHandler(this.Item_Changed);
            this.tbCrossReference.Leave += new System.EventHandler(this.Item_Leave);
            // 
            // btAdd
            // 
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAdd.Location = new System.Drawing.Point(12, 420);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(95, 24);
            this.btAdd.TabIndex = 11;
            this.btAdd.Text = "btAdd";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btDelete
            // 
            this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDelete.Location = new System.Drawing.Point(113, 420);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(95, 24);
            this.btDelete.TabIndex = 12;
            this.btDelete.Text = QuickCalc.Properties.Resources.Title_Delete;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Location = new System.Drawing.Point(413, 420);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(95, 24);
            this.btClose.TabIndex = 13;
            this.btClose.Text = "btClose";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // CheckListDlg
            // 
            this.ClientSize = new System.Drawing.Size(520, 456);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.tbCrossReference);
            this.Controls.Add(this.lCrossReference);
            this.Controls.Add(this.ddLG);
            this.Controls.Add(this.lLG);
            this.Controls.Add(this.ddGroup);
            this.Controls.Add(this.lGroup);
            this.Controls.Add(this.ddStatus);
            this.Controls.Add(this.lStatus);
            this.Controls.Add(this.tbSubject);
            this.Controls.Add(this.lSubject);
            this.Controls.Add(this.gvCheckList);
            this.Icon = QuickCalc.Properties.Resources.QuickCalcIcon;
            this.MinimumSize = new System.Drawing.Size(440, 360);
            this.Name = "CheckListDlg";
            this.ShowInTaskbar = false;
            this.Text = "CheckListDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckListDlg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gvCheckList.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCheckList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddLG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCrossReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCrossReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private QCRadUI.QCRadGridView gvCheckList;
        private Telerik.WinControls.UI.RadLabel lSubject;
        private Telerik.WinControls.UI.RadTextBox tbSubject;
        private Telerik.WinControls.UI.RadLabel lStatus;
        private Telerik.WinControls.UI.RadDropDownList ddStatus;
        private Telerik.WinControls.UI.RadLabel lGroup;
        private Telerik.WinControls.UI.RadDropDownList ddGroup;
        private Telerik.WinControls.UI.RadLabel lLG;
        private Telerik.WinControls.UI.RadDropDownList ddLG;
        private Telerik.WinControls.UI.RadLabel lCrossReference;
        private Telerik.WinControls.UI.RadTextBox tbCrossReference;
        private Telerik.WinControls.UI.RadButton btAdd;
        private Telerik.WinControls.UI.RadButton btDelete;
        private Telerik.WinControls.UI.RadButton btClose;
    }
}
