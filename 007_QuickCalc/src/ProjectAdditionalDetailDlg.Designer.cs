namespace QuickCalc
{
    partial class ProjectAdditionalDetailDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectAdditionalDetailDlg));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition = new Telerik.WinControls.UI.TableViewDefinition();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.gvPrjAttributes = new QCRadUI.QCRadGridView();
            this.edAttrValueDateTime = new Telerik.WinControls.UI.RadDateTimePicker();
            this.tbAttrName = new Telerik.WinControls.UI.RadTextBox();
            this.lAttrName = new Telerik.WinControls.UI.RadLabel();
            this.lAttrValue = new Telerik.WinControls.UI.RadLabel();
            this.edAttrValueString = new Telerik.WinControls.UI.RadTextBox();
            this.edAttrValueSelection = new Telerik.WinControls.UI.RadDropDownList();
            this.edAttrValueNumber = new Telerik.WinControls.UI.RadSpinEditor();
            this.edAttrValueBool = new Telerik.WinControls.UI.RadCheckBox();
            this.tbAttrLocalName = new Telerik.WinControls.UI.RadTextBox();
            this.lAttrLocalName = new Telerik.WinControls.UI.RadLabel();
            this.tbSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btClearSearch = new Telerik.WinControls.UI.RadButton();

            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPrjAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPrjAttributes.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAttrValueDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAttrName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAttrName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAttrValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAttrValueString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAttrValueSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAttrValueNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAttrValueBool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAttrLocalName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAttrLocalName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // gvPrjAttributes
            // 
            resources.ApplyResources(this.gvPrjAttributes, "gvPrjAttributes");
            // 
            // 
            // 
            this.gvPrjAttributes.MasterTemplate.AllowAddNewRow = false;
            this.gvPrjAttributes.MasterTemplate.AllowCellContextMenu = false;
            this.gvPrjAttributes.MasterTemplate.AllowColumnChooser = false;
            this.gvPrjAttributes.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvPrjAttributes.MasterTemplate.AllowColumnReorder = false;
            this.gvPrjAttributes.MasterTemplate.AllowColumnResize = false;
            this.gvPrjAttributes.MasterTemplate.AllowDeleteRow = false;
            this.gvPrjAttributes.MasterTemplate.AllowDragToGroup = false;
            this.gvPrjAttributes.MasterTemplate.AllowEditRow = false;
            this.gvPrjAttributes.MasterTemplate.AutoGenerateColumns = false;
            this.gvPrjAttributes.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gvPrjAttributes.MasterTemplate.ShowColumnHeaders = false;
            this.gvPrjAttributes.MasterTemplate.ShowFilteringRow = false;
            this.gvPrjAttributes.MasterTemplate.ViewDefinition = tableViewDefinition;
            this.gvPrjAttributes.Name = "gvPrjAttributes";
            this.gvPrjAttributes.ShowGroupPanel = false;
            this.gvPrjAttributes.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.gvPrjAttributes_RowFormatting);
            this.gvPrjAttributes.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvPrjAttributes_CellFormatting);
            this.gvPrjAttributes.SelectionChanged += new System.EventHandler(this.gvPrjAttributes_SelectionChanged);
            this.gvPrjAttributes.GroupSummaryEvaluate += new Telerik.WinControls.UI.GroupSummaryEvaluateEventHandler(this.gvPrjAttributes_GroupSummaryEvaluate);
            // 
            // edAttrValueDateTime
            // 
            resources.ApplyResources(this.edAttrValueDateTime, "edAttrValueDateTime");
            this.edAttrValueDateTime.Name = "edAttrValueDateTime";
            this.edAttrValueDateTime.TabStop = false;
            this.edAttrValueDateTime.Value = new System.DateTime(2013, 11, 7, 9, 15, 19, 102);
            this.edAttrValueDateTime.ValueChanged += new System.EventHandler(this.edAttrValueDateTime_ValueChanged);
            // 
            // tbAttrName
            // 
            resources.ApplyResources(this.tbAttrName, "tbAttrName");
            this.tbAttrName.MaxLength = 59;
            this.tbAttrName.Name = "tbAttrName";
            this.tbAttrName.ReadOnly = true;
            // 
            // lAttrName
            // 
            resources.ApplyResources(this.lAttrName, "lAttrName");
            this.lAttrName.Name = "lAttrName";
            // 
            // lAttrValue
            // 
            resources.ApplyResources(this.lAttrValue, "lAttrValue");
            this.lAttrValue.Name = "lAttrValue";
            // 
            // edAttrValueString
            // 
            resources.ApplyResources(this.edAttrValueString, "edAttrValueString");
            this.edAttrValueString.MaxLength = 4096;
            this.edAttrValueString.Multiline = true;
            this.edAttrValueString.Name = "edAttrValueString";
            this.edAttrValueString.TextChanged += new System.EventHandler(this.edAttrValueString_TextChanged);
            // 
            // edAttrValueSelection
            // 
            resources.ApplyResources(this.edAttrValueSelection, "edAttrValueSelection");
            this.edAttrValueSelection.AutoCompleteDisplayMember = null;
            this.edAttrValueSelection.AutoCompleteValueMember = null;
            this.edAttrValueSelection.Name = "edAttrValueSelection";
            this.edAttrValueSelection.SelectedValueChanged += new System.EventHandler(this.edAttrValueSelection_SelectedValueChanged);
            this.edAttrValueSelection.TextChanged += new System.EventHandler(this.edAttrValueSelection_TextChanged);
            // 
            // edAttrValueNumber
            // 
            resources.ApplyResources(this.edAttrValueNumber, "edAttrValueNumber");
            this.edAttrValueNumber.Maximum = new decimal(new int[] {100000,0,0,0});
            this.edAttrValueNumber.Name = "edAttrValueNumber";
            this.edAttrValueNumber.TabStop = false;
            this.edAttrValueNumber.Value = new decimal(new int[] {42,0,0,0});
            this.edAttrValueNumber.ValueChanged += new System.EventHandler(this.edAttrValueNumber_ValueChanged);
            // 
            // edAttrValueBool
            // 
            resources.ApplyResources(this.edAttrValueBool, "edAttrValueBool");
            this.edAttrValueBool.Name = "edAttrValueBool";
            this.edAttrValueBool.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.edAttrValueBool_ToggleStateChanged);
            // 
            // tbAttrLocalName
            // 
            resources.ApplyResources(this.tbAttrLocalName, "tbAttrLocalName");
            this.tbAttrLocalName.MaxLength = 59;
            this.tbAttrLocalName.Name = "tbAttrLocalName";
            this.tbAttrLocalName.TextChanged += new System.EventHandler(this.tbAttrLocalName_TextChanged);
            // 
            // lAttrLocalName
            // 
            resources.ApplyResources(this.lAttrLocalName, "lAttrLocalName");
            this.lAttrLocalName.Name = "lAttrLocalName";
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
            // ProjectAdditionalDetailDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.btClearSearch);
            this.Controls.Add(this.tbAttrLocalName);
            this.Controls.Add(this.lAttrLocalName);
            this.Controls.Add(this.edAttrValueBool);
            this.Controls.Add(this.edAttrValueNumber);
            this.Controls.Add(this.edAttrValueSelection);
            this.Controls.Add(this.edAttrValueDateTime);
            this.Controls.Add(this.lAttrValue);
            this.Controls.Add(this.tbAttrName);
            this.Controls.Add(this.lAttrName);
            this.Controls.Add(this.gvPrjAttributes);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.edAttrValueString);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectAdditionalDetailDlg";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ThemeName = "ControlDefault";
            this.Load += new System.EventHandler(this.ProjectAdditionalDetailDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPrjAttributes.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPrjAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAttrValueDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAttrName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAttrName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAttrValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAttrValueString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAttrValueSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAttrValueNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAttrValueBool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAttrLocalName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lAttrLocalName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btOK;
        private QCRadUI.QCRadGridView gvPrjAttributes;
        private Telerik.WinControls.UI.RadDateTimePicker edAttrValueDateTime;
        private Telerik.WinControls.UI.RadTextBox tbAttrName;
        private Telerik.WinControls.UI.RadLabel lAttrName;
        private Telerik.WinControls.UI.RadLabel lAttrValue;
        private Telerik.WinControls.UI.RadTextBox edAttrValueString;
        private Telerik.WinControls.UI.RadDropDownList edAttrValueSelection;
        private Telerik.WinControls.UI.RadSpinEditor edAttrValueNumber;
        public Telerik.WinControls.UI.RadCheckBox edAttrValueBool;
        private Telerik.WinControls.UI.RadTextBox tbAttrLocalName;
        private Telerik.WinControls.UI.RadLabel lAttrLocalName;
        private Telerik.WinControls.UI.RadTextBox tbSearch;
        private Telerik.WinControls.UI.RadButton btClearSearch;
    }
}
