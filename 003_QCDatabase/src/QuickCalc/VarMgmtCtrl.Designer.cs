namespace QuickCalc
{
    partial class VarMgmtCtrl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VarMgmtCtrl));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvVariables = new QCRadUI.QCRadGridView();
            this.btDelete = new Telerik.WinControls.UI.RadButton();
            this.tbVarDesc = new Telerik.WinControls.UI.RadTextBoxControl();
            this.ddUnit = new Telerik.WinControls.UI.RadDropDownList();
            this.btRename = new Telerik.WinControls.UI.RadButton();
            this.btSaveDefault = new Telerik.WinControls.UI.RadButton();
            this.lTitle = new Telerik.WinControls.UI.RadLabel();
            this.btInfo = new Telerik.WinControls.UI.RadButton();
            this.tbSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btClearSearch = new Telerik.WinControls.UI.RadButton();
            this.spltBtnAddImport = new Telerik.WinControls.UI.RadSplitButton();
            this.btAddVar = new Telerik.WinControls.UI.RadMenuItem();
            this.btImportVar = new Telerik.WinControls.UI.RadMenuItem();
            this.lUnit = new Telerik.WinControls.UI.RadLabel();
            this.rbBooleanFalse = new Telerik.WinControls.UI.RadRadioButton();
            this.cbIsBoolean = new Telerik.WinControls.UI.RadCheckBox();
            this.rbBooleanTrue = new Telerik.WinControls.UI.RadRadioButton();
            this.ddCategory = new Telerik.WinControls.UI.RadDropDownList();
            this.tbValue = new CalcTextBox();
            this.lCategory = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gvVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVariables.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVarDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSaveDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spltBtnAddImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBooleanFalse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsBoolean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBooleanTrue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCategory)).BeginInit();
            this.SuspendLayout();
            // 
            // gvVariables
            // 
            resources.ApplyResources(this.gvVariables, "gvVariables");
            this.gvVariables.AutoSizeRows = true;
            this.gvVariables.MasterTemplate.AllowAddNewRow = false;
            this.gvVariables.MasterTemplate.AllowCellContextMenu = false;
            this.gvVariables.MasterTemplate.AllowColumnChooser = false;
            this.gvVariables.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvVariables.MasterTemplate.AllowColumnReorder = false;
            this.gvVariables.MasterTemplate.AllowColumnResize = false;
            this.gvVariables.MasterTemplate.AllowDeleteRow = false;
            this.gvVariables.MasterTemplate.AllowDragToGroup = false;
            this.gvVariables.MasterTemplate.AllowEditRow = false;
            this.gvVariables.MasterTemplate.AutoGenerateColumns = false;
            this.gvVariables.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gvVariables.MasterTemplate.Caption = resources.GetString("gvVariables.MasterTemplate.Caption");
            this.gvVariables.MasterTemplate.ShowColumnHeaders = false;
            this.gvVariables.MasterTemplate.ShowFilteringRow = false;
            this.gvVariables.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvVariables.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvVariables.Name = "gvVariables";
            this.gvVariables.ShowGroupPanel = false;
            this.gvVariables.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.gvVariables_RowFormatting);
            this.gvVariables.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvVariables_CellFormatting);
            this.gvVariables.SelectionChanged += new System.EventHandler(this.gvVariables_SelectionChanged);
            this.gvVariables.GroupExpanded += new Telerik.WinControls.UI.GroupExpandedEventHandler(this.gvVariables_GroupExpanded);
            this.gvVariables.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvVariables_CellDoubleClick);
            this.gvVariables.GroupSummaryEvaluate += new Telerik.WinControls.UI.GroupSummaryEvaluateEventHandler(this.gvVariables_GroupSummaryEvaluate);
            // 
            // btDelete
            // 
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.Name = "btDelete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // tbVarDesc
            // 
            resources.ApplyResources(this.tbVarDesc, "tbVarDesc");
            this.tbVarDesc.Multiline = true;
            this.tbVarDesc.Name = "tbVarDesc";
            this.tbVarDesc.TextChanged += new System.EventHandler(this.tbVarDesc_TextChanged);
            this.tbVarDesc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbVarDesc_KeyUp);
            this.tbVarDesc.Leave += new System.EventHandler(this.tbVarDesc_Leave);
            // 
            // ddUnit
            // 
            resources.ApplyResources(this.ddUnit, "ddUnit");
            this.ddUnit.AutoCompleteDisplayMember = null;
            this.ddUnit.AutoCompleteValueMember = null;
            this.ddUnit.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddUnit.Name = "ddUnit";
            this.ddUnit.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddUnit_SelectedIndexChanged);
            // 
            // btRename
            // 
            resources.ApplyResources(this.btRename, "btRename");
            this.btRename.Name = "btRename";
            this.btRename.Click += new System.EventHandler(this.btRename_Click);
            // 
            // btSaveDefault
            // 
            resources.ApplyResources(this.btSaveDefault, "btSaveDefault");
            this.btSaveDefault.Name = "btSaveDefault";
            this.btSaveDefault.Click += new System.EventHandler(this.btSaveDefault_Click);
            // 
            // lTitle
            // 
            resources.ApplyResources(this.lTitle, "lTitle");
            this.lTitle.Name = "lTitle";
            // 
            // btInfo
            // 
            resources.ApplyResources(this.btInfo, "btInfo");
            this.btInfo.Name = "btInfo";
            this.btInfo.Click += new System.EventHandler(this.btInfo_Click);
            // 
            // tbSearch
            // 
            resources.ApplyResources(this.tbSearch, "tbSearch");
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyUp);
            // 
            // btClearSearch
            // 
            resources.ApplyResources(this.btClearSearch, "btClearSearch");
            this.btClearSearch.Name = "btClearSearch";
            this.btClearSearch.Click += new System.EventHandler(this.btClearSearch_Click);
            // 
            // spltBtnAddImport
            // 
            resources.ApplyResources(this.spltBtnAddImport, "spltBtnAddImport");
            this.spltBtnAddImport.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btAddVar,
            this.btImportVar});
            this.spltBtnAddImport.Name = "spltBtnAddImport";
            // 
            // btAddVar
            // 
            resources.ApplyResources(this.btAddVar, "btAddVar");
            this.btAddVar.Name = "btAddVar";
            this.btAddVar.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btImportVar
            // 
            resources.ApplyResources(this.btImportVar, "btImportVar");
            this.btImportVar.Name = "btImportVar";
            this.btImportVar.Click += new System.EventHandler(this.btImportVar_Click);
            // 
            // lUnit
            // 
            resources.ApplyResources(this.lUnit, "lUnit");
            this.lUnit.Name = "lUnit";
            // 
            // rbBooleanFalse
            // 
            resources.ApplyResources(this.rbBooleanFalse, "rbBooleanFalse");
            this.rbBooleanFalse.Name = "rbBooleanFalse";
            this.rbBooleanFalse.TabStop = false;
            // 
            // cbIsBoolean
            // 
            resources.ApplyResources(this.cbIsBoolean, "cbIsBoolean");
            this.cbIsBoolean.Name = "cbIsBoolean";
            this.cbIsBoolean.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbIsBoolean_ToggleStateChanged);
            // 
            // rbBooleanTrue
            // 
            resources.ApplyResources(this.rbBooleanTrue, "rbBooleanTrue");
            this.rbBooleanTrue.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbBooleanTrue.Name = "rbBooleanTrue";
            this.rbBooleanTrue.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbBooleanTrue.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbBooleanTrue_ToggleStateChanged);
            // 
            // ddCategory
            // 
            resources.ApplyResources(this.ddCategory, "ddCategory");
            this.ddCategory.AutoCompleteDisplayMember = null;
            this.ddCategory.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddCategory.AutoCompleteValueMember = null;
            this.ddCategory.Name = "ddCategory";
            this.ddCategory.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ddCategory_KeyUp);
            this.ddCategory.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddCategory_SelectedIndexChanged);
            // 
            // tbValue
            // 
            resources.ApplyResources(this.tbValue, "tbValue");
            this.tbValue.BackColor = System.Drawing.Color.Transparent;
            this.tbValue.CalcInputWidth = 80;
            this.tbValue.CalcString = null;
            this.tbValue.CalcUnit = null;
            this.tbValue.InfoString = null;
            this.tbValue.Name = "tbValue";
            this.tbValue.ShowCalcStringLabel = true;
            this.tbValue.Value = 0D;
            this.tbValue.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbValue_PropertyChanged);
            // 
            // lCategory
            // 
            resources.ApplyResources(this.lCategory, "lCategory");
            this.lCategory.Name = "lCategory";
            // 
            // VarMgmtCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lUnit);
            this.Controls.Add(this.lCategory);
            this.Controls.Add(this.ddCategory);
            this.Controls.Add(this.rbBooleanFalse);
            this.Controls.Add(this.rbBooleanTrue);
            this.Controls.Add(this.cbIsBoolean);
            this.Controls.Add(this.spltBtnAddImport);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.btClearSearch);
            this.Controls.Add(this.btInfo);
            this.Controls.Add(this.lTitle);
            this.Controls.Add(this.btSaveDefault);
            this.Controls.Add(this.btRename);
            this.Controls.Add(this.ddUnit);
            this.Controls.Add(this.tbVarDesc);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.gvVariables);
            this.Name = "VarMgmtCtrl";
            this.Load += new System.EventHandler(this.VarMgmtCtrl_Load);
            this.Leave += new System.EventHandler(this.VarMgmtCtrl_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.gvVariables.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVarDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRename)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSaveDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spltBtnAddImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBooleanFalse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsBoolean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBooleanTrue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCategory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private QCRadUI.QCRadGridView gvVariables;
        private Telerik.WinControls.UI.RadButton btDelete;
        private CalcTextBox tbValue;
        private Telerik.WinControls.UI.RadTextBoxControl tbVarDesc;
        private Telerik.WinControls.UI.RadDropDownList ddUnit;
        private Telerik.WinControls.UI.RadButton btRename;
        private Telerik.WinControls.UI.RadButton btSaveDefault;
        internal Telerik.WinControls.UI.RadLabel lTitle;
        private Telerik.WinControls.UI.RadButton btInfo;
        private Telerik.WinControls.UI.RadTextBox tbSearch;
        private Telerik.WinControls.UI.RadButton btClearSearch;
        private Telerik.WinControls.UI.RadSplitButton spltBtnAddImport;
        private Telerik.WinControls.UI.RadMenuItem btImportVar;
        private Telerik.WinControls.UI.RadMenuItem btAddVar;
        internal Telerik.WinControls.UI.RadLabel lUnit;
        private Telerik.WinControls.UI.RadRadioButton rbBooleanFalse;
        private Telerik.WinControls.UI.RadCheckBox cbIsBoolean;
        private Telerik.WinControls.UI.RadRadioButton rbBooleanTrue;
        private Telerik.WinControls.UI.RadDropDownList ddCategory;
        internal Telerik.WinControls.UI.RadLabel lCategory;
    }
}
