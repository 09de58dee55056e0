namespace QuickCalc
{
    partial class DescriptionEditDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescriptionEditDlg));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition3 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition4 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvAssignedDescriptions = new QCRadUI.QCRadGridView();
            this.gvAvailableDescriptions = new QCRadUI.QCRadGridView();
            this.gvElementPositions = new QCRadUI.QCRadGridView();
            this.tbPositionDescription = new Telerik.WinControls.UI.RadTextBox();
            this.gvVariables = new QCRadUI.QCRadGridView();
            this.ssDescriptionsColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.gbAvailableDescriptions = new Telerik.WinControls.UI.RadGroupBox();
            this.cbPrintDescriptionImages = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPrintDescriptionLongtext = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPrintDescriptionTitle = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPrintDescription = new Telerik.WinControls.UI.RadCheckBox();
            this.btFindPositionsWithDesc = new Telerik.WinControls.UI.RadButton();
            this.ssAvDesc = new Telerik.WinControls.UI.RadStatusStrip();
            this.btEditSync = new Telerik.WinControls.UI.RadButton();
            this.btEditPrint = new Telerik.WinControls.UI.RadButton();
            this.btDeleteUnused = new Telerik.WinControls.UI.RadButton();
            this.rbAvCatalogue = new Telerik.WinControls.UI.RadRadioButton();
            this.rbAvProject = new Telerik.WinControls.UI.RadRadioButton();
            this.lvAvailableImages = new Telerik.WinControls.UI.RadListView();
            this.btEditDelete = new Telerik.WinControls.UI.RadButton();
            this.tbAvDescText = new Telerik.WinControls.UI.RadTextBoxControl();
            this.btEditDuplicate = new Telerik.WinControls.UI.RadButton();
            this.btEditAvDescriptionsSearchClear = new Telerik.WinControls.UI.RadButton();
            this.tbAvDescriptionsSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btEditNew = new Telerik.WinControls.UI.RadButton();
            this.btEditAvDesc = new Telerik.WinControls.UI.RadButton();
            this.btFindElementsWithDesc = new Telerik.WinControls.UI.RadButton();
            this.btAddDesc = new Telerik.WinControls.UI.RadButton();
            this.gbAssignedDescriptions = new Telerik.WinControls.UI.RadGroupBox();
            this.btRemovePasteDesc = new Telerik.WinControls.UI.RadButton();
            this.lvAssignedImages = new Telerik.WinControls.UI.RadListView();
            this.btRemoveDesc = new Telerik.WinControls.UI.RadButton();
            this.btEditAssDesc = new Telerik.WinControls.UI.RadButton();
            this.btCopyDesc = new Telerik.WinControls.UI.RadButton();
            this.btPasteDesc = new Telerik.WinControls.UI.RadButton();
            this.cbPrintImages = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPrintLongText = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPrintTitle = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPrint = new Telerik.WinControls.UI.RadCheckBox();
            this.tbAssDescText = new Telerik.WinControls.UI.RadTextBoxControl();
            this.pvDescriptions = new Telerik.WinControls.UI.RadPageView();
            this.pageElementDescriptions = new Telerik.WinControls.UI.RadPageViewPage();
            this.lPositionDescription = new Telerik.WinControls.UI.RadLabel();
            this.pageEditDescriptions = new Telerik.WinControls.UI.RadPageViewPage();
            this.gbEditDescription = new Telerik.WinControls.UI.RadGroupBox();
            this.rbEditPlainText = new Telerik.WinControls.UI.RadRadioButton();
            this.rbEditFormattedText = new Telerik.WinControls.UI.RadRadioButton();
            this.btCancelEdit = new Telerik.WinControls.UI.RadButton();
            this.btSaveEdit = new Telerik.WinControls.UI.RadButton();
            this.btEditImages = new Telerik.WinControls.UI.RadButton();
            this.lvEditImages = new Telerik.WinControls.UI.RadListView();
            this.btEditAddVariable = new Telerik.WinControls.UI.RadButton();
            this.tbEditTitle = new Telerik.WinControls.UI.RadTextBoxControl();
            this.cbShowVariables = new Telerik.WinControls.UI.RadCheckBox();
            this.lEditText = new Telerik.WinControls.UI.RadLabel();
            this.lEditDescTitle = new Telerik.WinControls.UI.RadLabel();
            this.ddEditBuildingStep = new Telerik.WinControls.UI.RadDropDownList();
            this.lEditBuildingStep = new Telerik.WinControls.UI.RadLabel();
            this.tbEditMatchCode = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lEditMatchCode = new Telerik.WinControls.UI.RadLabel();
            this.tbEditText = new Telerik.WinControls.UI.RadTextBox();
            this.rteEditText = new QuickCalc.TextEditControl();
            this.pageEditVariables = new Telerik.WinControls.UI.RadPageViewPage();
            this.btVarChange = new Telerik.WinControls.UI.RadButton();
            this.btVarDelete = new Telerik.WinControls.UI.RadButton();
            this.btVarAdd = new Telerik.WinControls.UI.RadButton();
            this.btClose = new Telerik.WinControls.UI.RadButton();
            this.cbKeepOnTop = new Telerik.WinControls.UI.RadCheckBox();
            this.scMain = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            this.splitPanel4 = new Telerik.WinControls.UI.SplitPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gvAssignedDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAssignedDescriptions.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAvailableDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAvailableDescriptions.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElementPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElementPositions.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPositionDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVariables.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssDescriptionsColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAvailableDescriptions)).BeginInit();
            this.gbAvailableDescriptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintDescriptionImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintDescriptionLongtext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintDescriptionTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btFindPositionsWithDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssAvDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteUnused)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbAvCatalogue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbAvProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAvailableImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAvDescText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditDuplicate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAvDescriptionsSearchClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAvDescriptionsSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAvDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btFindElementsWithDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAssignedDescriptions)).BeginInit();
            this.gbAssignedDescriptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btRemovePasteDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAssignedImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRemoveDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAssDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCopyDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPasteDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintLongText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAssDescText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pvDescriptions)).BeginInit();
            this.pvDescriptions.SuspendLayout();
            this.pageElementDescriptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lPositionDescription)).BeginInit();
            this.pageEditDescriptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbEditDescription)).BeginInit();
            this.gbEditDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbEditPlainText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbEditFormattedText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancelEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSaveEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvEditImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAddVariable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lEditText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lEditDescTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddEditBuildingStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lEditBuildingStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditMatchCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lEditMatchCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditText)).BeginInit();
            this.pageEditVariables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btVarChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btVarDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btVarAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeepOnTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).BeginInit();
            this.splitPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel4)).BeginInit();
            this.splitPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvAssignedDescriptions
            // 
            resources.ApplyResources(this.gvAssignedDescriptions, "gvAssignedDescriptions");
            this.gvAssignedDescriptions.MasterTemplate.AllowAddNewRow = false;
            this.gvAssignedDescriptions.MasterTemplate.AllowCellContextMenu = false;
            this.gvAssignedDescriptions.MasterTemplate.AllowColumnChooser = false;
            this.gvAssignedDescriptions.MasterTemplate.AllowColumnReorder = false;
            this.gvAssignedDescriptions.MasterTemplate.AllowColumnResize = false;
            this.gvAssignedDescriptions.MasterTemplate.AllowDeleteRow = false;
            this.gvAssignedDescriptions.MasterTemplate.AllowDragToGroup = false;
            this.gvAssignedDescriptions.MasterTemplate.AllowEditRow = false;
            this.gvAssignedDescriptions.MasterTemplate.AllowRowResize = false;
            this.gvAssignedDescriptions.MasterTemplate.AutoGenerateColumns = false;
            this.gvAssignedDescriptions.MasterTemplate.MultiSelect = true;
            this.gvAssignedDescriptions.MasterTemplate.ShowColumnHeaders = false;
            this.gvAssignedDescriptions.MasterTemplate.ShowFilteringRow = false;
            this.gvAssignedDescriptions.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvAssignedDescriptions.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvAssignedDescriptions.Name = "gvAssignedDescriptions";
            this.gvAssignedDescriptions.ShowGroupPanel = false;
            this.gvAssignedDescriptions.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvAssignedDescriptions_CellFormatting);
            this.gvAssignedDescriptions.SelectionChanged += new System.EventHandler(this.gvAssignedDescriptions_SelectionChanged);
            this.gvAssignedDescriptions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gvAssignedDescriptions_KeyUp);
            // 
            // gvAvailableDescriptions
            // 
            resources.ApplyResources(this.gvAvailableDescriptions, "gvAvailableDescriptions");
            this.gvAvailableDescriptions.EnableCustomFiltering = true;
            this.gvAvailableDescriptions.MasterTemplate.AllowAddNewRow = false;
            this.gvAvailableDescriptions.MasterTemplate.AllowCellContextMenu = false;
            this.gvAvailableDescriptions.MasterTemplate.AllowColumnChooser = false;
            this.gvAvailableDescriptions.MasterTemplate.AllowColumnReorder = false;
            this.gvAvailableDescriptions.MasterTemplate.AllowColumnResize = false;
            this.gvAvailableDescriptions.MasterTemplate.AllowDeleteRow = false;
            this.gvAvailableDescriptions.MasterTemplate.AllowDragToGroup = false;
            this.gvAvailableDescriptions.MasterTemplate.AllowEditRow = false;
            this.gvAvailableDescriptions.MasterTemplate.AllowRowResize = false;
            this.gvAvailableDescriptions.MasterTemplate.AutoGenerateColumns = false;
            this.gvAvailableDescriptions.MasterTemplate.EnableCustomFiltering = true;
            this.gvAvailableDescriptions.MasterTemplate.EnableFiltering = true;
            this.gvAvailableDescriptions.MasterTemplate.ShowFilteringRow = false;
            this.gvAvailableDescriptions.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvAvailableDescriptions.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.gvAvailableDescriptions.Name = "gvAvailableDescriptions";
            this.gvAvailableDescriptions.ShowGroupPanel = false;
            this.gvAvailableDescriptions.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvAvailableDescriptions_CellFormatting);
            this.gvAvailableDescriptions.SelectionChanged += new System.EventHandler(this.gvAvailableDescriptions_SelectionChanged);
            this.gvAvailableDescriptions.CustomFiltering += new Telerik.WinControls.UI.GridViewCustomFilteringEventHandler(this.gvAvailableDescriptions_CustomFiltering);
            this.gvAvailableDescriptions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gvAvailableDescriptions_KeyUp);
            // 
            // gvElementPositions
            // 
            resources.ApplyResources(this.gvElementPositions, "gvElementPositions");
            this.gvElementPositions.MasterTemplate.AllowAddNewRow = false;
            this.gvElementPositions.MasterTemplate.AllowCellContextMenu = false;
            this.gvElementPositions.MasterTemplate.AllowColumnChooser = false;
            this.gvElementPositions.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvElementPositions.MasterTemplate.AllowColumnReorder = false;
            this.gvElementPositions.MasterTemplate.AllowColumnResize = false;
            this.gvElementPositions.MasterTemplate.AllowDeleteRow = false;
            this.gvElementPositions.MasterTemplate.AllowDragToGroup = false;
            this.gvElementPositions.MasterTemplate.AllowEditRow = false;
            this.gvElementPositions.MasterTemplate.AllowRowResize = false;
            this.gvElementPositions.MasterTemplate.AutoGenerateColumns = false;
            this.gvElementPositions.MasterTemplate.ShowColumnHeaders = false;
            this.gvElementPositions.MasterTemplate.ShowFilteringRow = false;
            this.gvElementPositions.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvElementPositions.MasterTemplate.ViewDefinition = tableViewDefinition3;
            this.gvElementPositions.Name = "gvElementPositions";
            this.gvElementPositions.ReadOnly = true;
            this.gvElementPositions.ShowGroupPanel = false;
            this.gvElementPositions.ShowRowErrors = false;
            this.gvElementPositions.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvElementPositions_CellFormatting);
            // 
            // tbPositionDescription
            // 
            resources.ApplyResources(this.tbPositionDescription, "tbPositionDescription");
            this.tbPositionDescription.Multiline = true;
            this.tbPositionDescription.Name = "tbPositionDescription";
            // 
            // gvVariables
            // 
            resources.ApplyResources(this.gvVariables, "gvVariables");
            this.gvVariables.MasterTemplate.AllowAddNewRow = false;
            this.gvVariables.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvVariables.MasterTemplate.AllowColumnReorder = false;
            this.gvVariables.MasterTemplate.AllowColumnResize = false;
            this.gvVariables.MasterTemplate.AllowDeleteRow = false;
            this.gvVariables.MasterTemplate.AllowDragToGroup = false;
            this.gvVariables.MasterTemplate.AllowEditRow = false;
            this.gvVariables.MasterTemplate.AllowRowResize = false;
            this.gvVariables.MasterTemplate.AutoGenerateColumns = false;
            this.gvVariables.MasterTemplate.EnableSorting = false;
            this.gvVariables.MasterTemplate.ShowColumnHeaders = false;
            this.gvVariables.MasterTemplate.ShowFilteringRow = false;
            this.gvVariables.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvVariables.MasterTemplate.ViewDefinition = tableViewDefinition4;
            this.gvVariables.Name = "gvVariables";
            this.gvVariables.ReadOnly = true;
            this.gvVariables.ShowGroupPanel = false;
            this.gvVariables.ShowRowErrors = false;
            this.gvVariables.DoubleClick += new System.EventHandler(this.gvVariables_DoubleClick);
            // 
            // ssDescriptionsColorStrip
            // 
            resources.ApplyResources(this.ssDescriptionsColorStrip, "ssDescriptionsColorStrip");
            this.ssDescriptionsColorStrip.EnableTheming = false;
            this.ssDescriptionsColorStrip.Name = "ssDescriptionsColorStrip";
            // 
            // gbAvailableDescriptions
            // 
            this.gbAvailableDescriptions.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbAvailableDescriptions.Controls.Add(this.cbPrintDescriptionImages);
            this.gbAvailableDescriptions.Controls.Add(this.cbPrintDescriptionLongtext);
            this.gbAvailableDescriptions.Controls.Add(this.cbPrintDescriptionTitle);
            this.gbAvailableDescriptions.Controls.Add(this.cbPrintDescription);
            this.gbAvailableDescriptions.Controls.Add(this.btFindPositionsWithDesc);
            this.gbAvailableDescriptions.Controls.Add(this.ssAvDesc);
            this.gbAvailableDescriptions.Controls.Add(this.btEditSync);
            this.gbAvailableDescriptions.Controls.Add(this.btEditPrint);
            this.gbAvailableDescriptions.Controls.Add(this.btDeleteUnused);
            this.gbAvailableDescriptions.Controls.Add(this.rbAvCatalogue);
            this.gbAvailableDescriptions.Controls.Add(this.rbAvProject);
            this.gbAvailableDescriptions.Controls.Add(this.lvAvailableImages);
            this.gbAvailableDescriptions.Controls.Add(this.btEditDelete);
            this.gbAvailableDescriptions.Controls.Add(this.tbAvDescText);
            this.gbAvailableDescriptions.Controls.Add(this.btEditDuplicate);
            this.gbAvailableDescriptions.Controls.Add(this.btEditAvDescriptionsSearchClear);
            this.gbAvailableDescriptions.Controls.Add(this.tbAvDescriptionsSearch);
            this.gbAvailableDescriptions.Controls.Add(this.btEditNew);
            this.gbAvailableDescriptions.Controls.Add(this.btEditAvDesc);
            this.gbAvailableDescriptions.Controls.Add(this.btFindElementsWithDesc);
            this.gbAvailableDescriptions.Controls.Add(this.gvAvailableDescriptions);
            resources.ApplyResources(this.gbAvailableDescriptions, "gbAvailableDescriptions");
            this.gbAvailableDescriptions.Name = "gbAvailableDescriptions";
            // 
            // cbPrintDescriptionImages
            // 
            resources.ApplyResources(this.cbPrintDescriptionImages, "cbPrintDescriptionImages");
            this.cbPrintDescriptionImages.Name = "cbPrintDescriptionImages";
            this.cbPrintDescriptionImages.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPrintDescriptionImages_ToggleStateChanged);
            // 
            // cbPrintDescriptionLongtext
            // 
            resources.ApplyResources(this.cbPrintDescriptionLongtext, "cbPrintDescriptionLongtext");
            this.cbPrintDescriptionLongtext.Name = "cbPrintDescriptionLongtext";
            this.cbPrintDescriptionLongtext.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPrintDescriptionLongtext_ToggleStateChanged);
            // 
            // cbPrintDescriptionTitle
            // 
            resources.ApplyResources(this.cbPrintDescriptionTitle, "cbPrintDescriptionTitle");
            this.cbPrintDescriptionTitle.Name = "cbPrintDescriptionTitle";
            this.cbPrintDescriptionTitle.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPrintDescriptionTitle_ToggleStateChanged);
            // 
            // cbPrintDescription
            // 
            resources.ApplyResources(this.cbPrintDescription, "cbPrintDescription");
            this.cbPrintDescription.Name = "cbPrintDescription";
            this.cbPrintDescription.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPrintDescription_ToggleStateChanged);
            // 
            // btFindPositionsWithDesc
            // 
            resources.ApplyResources(this.btFindPositionsWithDesc, "btFindPositionsWithDesc");
            this.btFindPositionsWithDesc.Name = "btFindPositionsWithDesc";
            this.btFindPositionsWithDesc.Click += new System.EventHandler(this.btFindPositionsWithDesc_Click);
            // 
            // ssAvDesc
            // 
            resources.ApplyResources(this.ssAvDesc, "ssAvDesc");
            this.ssAvDesc.EnableTheming = false;
            this.ssAvDesc.Name = "ssAvDesc";
            // 
            // btEditSync
            // 
            resources.ApplyResources(this.btEditSync, "btEditSync");
            this.btEditSync.Name = "btEditSync";
            this.btEditSync.Click += new System.EventHandler(this.btEditSync_Click);
            // 
            // btEditPrint
            // 
            resources.ApplyResources(this.btEditPrint, "btEditPrint");
            this.btEditPrint.Name = "btEditPrint";
            this.btEditPrint.Click += new System.EventHandler(this.btEditPrint_Click);
            // 
            // btDeleteUnused
            // 
            resources.ApplyResources(this.btDeleteUnused, "btDeleteUnused");
            this.btDeleteUnused.Name = "btDeleteUnused";
            this.btDeleteUnused.Click += new System.EventHandler(this.btDeleteUnused_Click);
            // 
            // rbAvCatalogue
            // 
            resources.ApplyResources(this.rbAvCatalogue, "rbAvCatalogue");
            this.rbAvCatalogue.Name = "rbAvCatalogue";
            this.rbAvCatalogue.TabStop = false;
            this.rbAvCatalogue.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbAvCatalogue_ToggleStateChanged);
            // 
            // rbAvProject
            // 
            this.rbAvProject.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.rbAvProject, "rbAvProject");
            this.rbAvProject.Name = "rbAvProject";
            this.rbAvProject.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbAvProject.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbAvProject_ToggleStateChanged);
            // 
            // lvAvailableImages
            // 
            this.lvAvailableImages.AllowEdit = false;
            this.lvAvailableImages.AllowRemove = false;
            resources.ApplyResources(this.lvAvailableImages, "lvAvailableImages");
            this.lvAvailableImages.FullRowSelect = false;
            this.lvAvailableImages.ItemSize = new System.Drawing.Size(64, 64);
            this.lvAvailableImages.Name = "lvAvailableImages";
            this.lvAvailableImages.ShowColumnHeaders = false;
            this.lvAvailableImages.ViewType = Telerik.WinControls.UI.ListViewType.IconsView;
            this.lvAvailableImages.VisualItemCreating += new Telerik.WinControls.UI.ListViewVisualItemCreatingEventHandler(this.lvAvailableImages_VisualItemCreating);
            this.lvAvailableImages.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.lvImages_ToolTipTextNeeded);
            // 
            // btEditDelete
            // 
            resources.ApplyResources(this.btEditDelete, "btEditDelete");
            this.btEditDelete.Name = "btEditDelete";
            this.btEditDelete.Click += new System.EventHandler(this.btEditDelete_Click);
            // 
            // tbAvDescText
            // 
            resources.ApplyResources(this.tbAvDescText, "tbAvDescText");
            this.tbAvDescText.Multiline = true;
            this.tbAvDescText.Name = "tbAvDescText";
            // 
            // btEditDuplicate
            // 
            resources.ApplyResources(this.btEditDuplicate, "btEditDuplicate");
            this.btEditDuplicate.Name = "btEditDuplicate";
            this.btEditDuplicate.Click += new System.EventHandler(this.btEditDuplicate_Click);
            // 
            // btEditAvDescriptionsSearchClear
            // 
            resources.ApplyResources(this.btEditAvDescriptionsSearchClear, "btEditAvDescriptionsSearchClear");
            this.btEditAvDescriptionsSearchClear.Name = "btEditAvDescriptionsSearchClear";
            this.btEditAvDescriptionsSearchClear.Click += new System.EventHandler(this.btAvDescriptionsSearchClear_Click);
            // 
            // tbAvDescriptionsSearch
            // 
            resources.ApplyResources(this.tbAvDescriptionsSearch, "tbAvDescriptionsSearch");
            this.tbAvDescriptionsSearch.Name = "tbAvDescriptionsSearch";
            this.tbAvDescriptionsSearch.TextChanged += new System.EventHandler(this.tbAvDescriptionsSearch_TextChanged);
            // 
            // btEditNew
            // 
            resources.ApplyResources(this.btEditNew, "btEditNew");
            this.btEditNew.Name = "btEditNew";
            this.btEditNew.Click += new System.EventHandler(this.btEditNew_Click);
            // 
            // btEditAvDesc
            // 
            resources.ApplyResources(this.btEditAvDesc, "btEditAvDesc");
            this.btEditAvDesc.Name = "btEditAvDesc";
            this.btEditAvDesc.Click += new System.EventHandler(this.btEditAvDesc_Click);
            // 
            // btFindElementsWithDesc
            // 
            resources.ApplyResources(this.btFindElementsWithDesc, "btFindElementsWithDesc");
            this.btFindElementsWithDesc.Name = "btFindElementsWithDesc";
            this.btFindElementsWithDesc.Click += new System.EventHandler(this.btFindElementsWithDesc_Click);
            // 
            // btAddDesc
            // 
            resources.ApplyResources(this.btAddDesc, "btAddDesc");
            this.btAddDesc.Name = "btAddDesc";
            this.btAddDesc.Click += new System.EventHandler(this.btAddDesc_Click);
            // 
            // gbAssignedDescriptions
            // 
            this.gbAssignedDescriptions.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbAssignedDescriptions, "gbAssignedDescriptions");
            this.gbAssignedDescriptions.Controls.Add(this.btRemovePasteDesc);
            this.gbAssignedDescriptions.Controls.Add(this.lvAssignedImages);
            this.gbAssignedDescriptions.Controls.Add(this.btRemoveDesc);
            this.gbAssignedDescriptions.Controls.Add(this.btEditAssDesc);
            this.gbAssignedDescriptions.Controls.Add(this.btCopyDesc);
            this.gbAssignedDescriptions.Controls.Add(this.btPasteDesc);
            this.gbAssignedDescriptions.Controls.Add(this.gvAssignedDescriptions);
            this.gbAssignedDescriptions.Controls.Add(this.btAddDesc);
            this.gbAssignedDescriptions.Controls.Add(this.cbPrintImages);
            this.gbAssignedDescriptions.Controls.Add(this.cbPrintLongText);
            this.gbAssignedDescriptions.Controls.Add(this.cbPrintTitle);
            this.gbAssignedDescriptions.Controls.Add(this.cbPrint);
            this.gbAssignedDescriptions.Controls.Add(this.tbAssDescText);
            this.gbAssignedDescriptions.Name = "gbAssignedDescriptions";
            // 
            // btRemovePasteDesc
            // 
            resources.ApplyResources(this.btRemovePasteDesc, "btRemovePasteDesc");
            this.btRemovePasteDesc.Name = "btRemovePasteDesc";
            this.btRemovePasteDesc.Click += new System.EventHandler(this.btRemovePasteDesc_Click);
            // 
            // lvAssignedImages
            // 
            this.lvAssignedImages.AllowEdit = false;
            this.lvAssignedImages.AllowRemove = false;
            resources.ApplyResources(this.lvAssignedImages, "lvAssignedImages");
            this.lvAssignedImages.FullRowSelect = false;
            this.lvAssignedImages.ItemSize = new System.Drawing.Size(64, 64);
            this.lvAssignedImages.Name = "lvAssignedImages";
            this.lvAssignedImages.ViewType = Telerik.WinControls.UI.ListViewType.IconsView;
            this.lvAssignedImages.VisualItemCreating += new Telerik.WinControls.UI.ListViewVisualItemCreatingEventHandler(this.lvAssignedImages_VisualItemCreating);
            this.lvAssignedImages.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.lvImages_ToolTipTextNeeded);
            // 
            // btRemoveDesc
            // 
            resources.ApplyResources(this.btRemoveDesc, "btRemoveDesc");
            this.btRemoveDesc.Name = "btRemoveDesc";
            this.btRemoveDesc.Click += new System.EventHandler(this.btRemoveDesc_Click);
            // 
            // btEditAssDesc
            // 
            resources.ApplyResources(this.btEditAssDesc, "btEditAssDesc");
            this.btEditAssDesc.Name = "btEditAssDesc";
            this.btEditAssDesc.Click += new System.EventHandler(this.btEditAssDesc_Click);
            // 
            // btCopyDesc
            // 
            resources.ApplyResources(this.btCopyDesc, "btCopyDesc");
            this.btCopyDesc.Name = "btCopyDesc";
            this.btCopyDesc.Click += new System.EventHandler(this.btCopyDesc_Click);
            // 
            // btPasteDesc
            // 
            resources.ApplyResources(this.btPasteDesc, "btPasteDesc");
            this.btPasteDesc.Name = "btPasteDesc";
            this.btPasteDesc.Click += new System.EventHandler(this.btPasteDesc_Click);
            // 
            // cbPrintImages
            // 
            resources.ApplyResources(this.cbPrintImages, "cbPrintImages");
            this.cbPrintImages.Name = "cbPrintImages";
            this.cbPrintImages.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPrintImages_ToggleStateChanged);
            // 
            // cbPrintLongText
            // 
            resources.ApplyResources(this.cbPrintLongText, "cbPrintLongText");
            this.cbPrintLongText.Name = "cbPrintLongText";
            this.cbPrintLongText.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPrintLongText_ToggleStateChanged);
            // 
            // cbPrintTitle
            // 
            resources.ApplyResources(this.cbPrintTitle, "cbPrintTitle");
            this.cbPrintTitle.Name = "cbPrintTitle";
            this.cbPrintTitle.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPrintTitle_ToggleStateChanged);
            // 
            // cbPrint
            // 
            resources.ApplyResources(this.cbPrint, "cbPrint");
            this.cbPrint.Name = "cbPrint";
            this.cbPrint.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPrint_ToggleStateChanged);
            // 
            // tbAssDescText
            // 
            resources.ApplyResources(this.tbAssDescText, "tbAssDescText");
            this.tbAssDescText.IsReadOnly = true;
            this.tbAssDescText.Multiline = true;
            this.tbAssDescText.Name = "tbAssDescText";
            // 
            // pvDescriptions
            // 
            this.pvDescriptions.Controls.Add(this.pageElementDescriptions);
            this.pvDescriptions.Controls.Add(this.pageEditDescriptions);
            this.pvDescriptions.Controls.Add(this.pageEditVariables);
            this.pvDescriptions.DefaultPage = this.pageElementDescriptions;
            resources.ApplyResources(this.pvDescriptions, "pvDescriptions");
            this.pvDescriptions.Name = "pvDescriptions";
            this.pvDescriptions.SelectedPage = this.pageElementDescriptions;
            this.pvDescriptions.SelectedPageChanging += new System.EventHandler<Telerik.WinControls.UI.RadPageViewCancelEventArgs>(this.pvDescriptions_SelectedPageChanging);
            this.pvDescriptions.SelectedPageChanged += new System.EventHandler(this.pvDescriptions_SelectedPageChanged);
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.pvDescriptions.GetChildAt(0))).StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.pvDescriptions.GetChildAt(0))).ShowItemCloseButton = false;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.pvDescriptions.GetChildAt(0))).Text = resources.GetString("resource.Text");
            // 
            // pageElementDescriptions
            // 
            this.pageElementDescriptions.Controls.Add(this.lPositionDescription);
            this.pageElementDescriptions.Controls.Add(this.tbPositionDescription);
            this.pageElementDescriptions.Controls.Add(this.gbAssignedDescriptions);
            this.pageElementDescriptions.Controls.Add(this.gvElementPositions);
            this.pageElementDescriptions.ItemSize = new System.Drawing.SizeF(98F, 28F);
            resources.ApplyResources(this.pageElementDescriptions, "pageElementDescriptions");
            this.pageElementDescriptions.Name = "pageElementDescriptions";
            // 
            // lPositionDescription
            // 
            resources.ApplyResources(this.lPositionDescription, "lPositionDescription");
            this.lPositionDescription.Name = "lPositionDescription";
            // 
            // pageEditDescriptions
            // 
            this.pageEditDescriptions.Controls.Add(this.gbEditDescription);
            this.pageEditDescriptions.ItemSize = new System.Drawing.SizeF(100F, 28F);
            resources.ApplyResources(this.pageEditDescriptions, "pageEditDescriptions");
            this.pageEditDescriptions.Name = "pageEditDescriptions";
            // 
            // gbEditDescription
            // 
            this.gbEditDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbEditDescription, "gbEditDescription");
            this.gbEditDescription.Controls.Add(this.rbEditPlainText);
            this.gbEditDescription.Controls.Add(this.rbEditFormattedText);
            this.gbEditDescription.Controls.Add(this.btCancelEdit);
            this.gbEditDescription.Controls.Add(this.btSaveEdit);
            this.gbEditDescription.Controls.Add(this.btEditImages);
            this.gbEditDescription.Controls.Add(this.lvEditImages);
            this.gbEditDescription.Controls.Add(this.btEditAddVariable);
            this.gbEditDescription.Controls.Add(this.tbEditTitle);
            this.gbEditDescription.Controls.Add(this.cbShowVariables);
            this.gbEditDescription.Controls.Add(this.lEditText);
            this.gbEditDescription.Controls.Add(this.lEditDescTitle);
            this.gbEditDescription.Controls.Add(this.ddEditBuildingStep);
            this.gbEditDescription.Controls.Add(this.lEditBuildingStep);
            this.gbEditDescription.Controls.Add(this.tbEditMatchCode);
            this.gbEditDescription.Controls.Add(this.lEditMatchCode);
            this.gbEditDescription.Controls.Add(this.tbEditText);
            this.gbEditDescription.Controls.Add(this.rteEditText);
            this.gbEditDescription.Name = "gbEditDescription";
            // 
            // rbEditPlainText
            // 
            resources.ApplyResources(this.rbEditPlainText, "rbEditPlainText");
            this.rbEditPlainText.Name = "rbEditPlainText";
            this.rbEditPlainText.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbEditFormattedText_ToggleStateChanged);
            // 
            // rbEditFormattedText
            // 
            resources.ApplyResources(this.rbEditFormattedText, "rbEditFormattedText");
            this.rbEditFormattedText.Name = "rbEditFormattedText";
            this.rbEditFormattedText.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbEditFormattedText_ToggleStateChanged);
            // 
            // btCancelEdit
            // 
            resources.ApplyResources(this.btCancelEdit, "btCancelEdit");
            this.btCancelEdit.Name = "btCancelEdit";
            this.btCancelEdit.Click += new System.EventHandler(this.btCancelEdit_Click);
            // 
            // btSaveEdit
            // 
            resources.ApplyResources(this.btSaveEdit, "btSaveEdit");
            this.btSaveEdit.Name = "btSaveEdit";
            this.btSaveEdit.Click += new System.EventHandler(this.btSaveEdit_Click);
            // 
            // btEditImages
            // 
            resources.ApplyResources(this.btEditImages, "btEditImages");
            this.btEditImages.Name = "btEditImages";
            this.btEditImages.Click += new System.EventHandler(this.btEditImages_Click);
            // 
            // lvEditImages
            // 
            this.lvEditImages.AllowEdit = false;
            this.lvEditImages.AllowRemove = false;
            resources.ApplyResources(this.lvEditImages, "lvEditImages");
            this.lvEditImages.FullRowSelect = false;
            this.lvEditImages.ItemSize = new System.Drawing.Size(64, 64);
            this.lvEditImages.Name = "lvEditImages";
            this.lvEditImages.ShowColumnHeaders = false;
            this.lvEditImages.ViewType = Telerik.WinControls.UI.ListViewType.IconsView;
            this.lvEditImages.VisualItemCreating += new Telerik.WinControls.UI.ListViewVisualItemCreatingEventHandler(this.lvEditImages_VisualItemCreating);
            this.lvEditImages.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.lvImages_ToolTipTextNeeded);
            // 
            // btEditAddVariable
            // 
            resources.ApplyResources(this.btEditAddVariable, "btEditAddVariable");
            this.btEditAddVariable.Name = "btEditAddVariable";
            this.btEditAddVariable.Click += new System.EventHandler(this.btEditAddVariable_Click);
            // 
            // tbEditTitle
            // 
            resources.ApplyResources(this.tbEditTitle, "tbEditTitle");
            this.tbEditTitle.Name = "tbEditTitle";
            this.tbEditTitle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbEditTitle_KeyUp);
            this.tbEditTitle.Leave += new System.EventHandler(this.tbEditTitle_Leave);
            // 
            // cbShowVariables
            // 
            resources.ApplyResources(this.cbShowVariables, "cbShowVariables");
            this.cbShowVariables.Name = "cbShowVariables";
            this.cbShowVariables.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbShowVariables_ToggleStateChanged);
            // 
            // lEditText
            // 
            resources.ApplyResources(this.lEditText, "lEditText");
            this.lEditText.Name = "lEditText";
            // 
            // lEditDescTitle
            // 
            resources.ApplyResources(this.lEditDescTitle, "lEditDescTitle");
            this.lEditDescTitle.Name = "lEditDescTitle";
            // 
            // ddEditBuildingStep
            // 
            resources.ApplyResources(this.ddEditBuildingStep, "ddEditBuildingStep");
            this.ddEditBuildingStep.AutoCompleteDisplayMember = null;
            this.ddEditBuildingStep.AutoCompleteValueMember = null;
            this.ddEditBuildingStep.DropDownAnimationEnabled = true;
            this.ddEditBuildingStep.Name = "ddEditBuildingStep";
            this.ddEditBuildingStep.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddEditBuildingStep_SelectedIndexChanged);
            // 
            // lEditBuildingStep
            // 
            resources.ApplyResources(this.lEditBuildingStep, "lEditBuildingStep");
            this.lEditBuildingStep.Name = "lEditBuildingStep";
            // 
            // tbEditMatchCode
            // 
            resources.ApplyResources(this.tbEditMatchCode, "tbEditMatchCode");
            this.tbEditMatchCode.Name = "tbEditMatchCode";
            this.tbEditMatchCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbEditMatchCode_KeyUp);
            this.tbEditMatchCode.Leave += new System.EventHandler(this.tbEditMatchCode_Leave);
            // 
            // lEditMatchCode
            // 
            resources.ApplyResources(this.lEditMatchCode, "lEditMatchCode");
            this.lEditMatchCode.Name = "lEditMatchCode";
            // 
            // tbEditText
            // 
            this.tbEditText.AcceptsReturn = true;
            resources.ApplyResources(this.tbEditText, "tbEditText");
            this.tbEditText.Multiline = true;
            this.tbEditText.Name = "tbEditText";
            this.tbEditText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbEditText_KeyUp);
            this.tbEditText.Leave += new System.EventHandler(this.tbEditText_Leave);
            this.tbEditText.MouseLeave += new System.EventHandler(this.tbEditText_MouseLeave);
            // 
            // rteEditText
            // 
            resources.ApplyResources(this.rteEditText, "rteEditText");
            this.rteEditText.Name = "rteEditText";
            this.rteEditText.PlainText = "";
            // 
            // pageEditVariables
            // 
            this.pageEditVariables.Controls.Add(this.btVarChange);
            this.pageEditVariables.Controls.Add(this.btVarDelete);
            this.pageEditVariables.Controls.Add(this.btVarAdd);
            this.pageEditVariables.Controls.Add(this.gvVariables);
            this.pageEditVariables.ItemSize = new System.Drawing.SizeF(62F, 28F);
            resources.ApplyResources(this.pageEditVariables, "pageEditVariables");
            this.pageEditVariables.Name = "pageEditVariables";
            // 
            // btVarChange
            // 
            resources.ApplyResources(this.btVarChange, "btVarChange");
            this.btVarChange.Name = "btVarChange";
            this.btVarChange.Click += new System.EventHandler(this.btVarChange_Click);
            // 
            // btVarDelete
            // 
            resources.ApplyResources(this.btVarDelete, "btVarDelete");
            this.btVarDelete.Name = "btVarDelete";
            this.btVarDelete.Click += new System.EventHandler(this.btVarDelete_Click);
            // 
            // btVarAdd
            // 
            resources.ApplyResources(this.btVarAdd, "btVarAdd");
            this.btVarAdd.Name = "btVarAdd";
            this.btVarAdd.Click += new System.EventHandler(this.btVarAdd_Click);
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Name = "btClose";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // cbKeepOnTop
            // 
            resources.ApplyResources(this.cbKeepOnTop, "cbKeepOnTop");
            this.cbKeepOnTop.Name = "cbKeepOnTop";
            this.cbKeepOnTop.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbKeepOnTop_ToggleStateChanged);
            // 
            // scMain
            // 
            resources.ApplyResources(this.scMain, "scMain");
            this.scMain.Controls.Add(this.splitPanel2);
            this.scMain.Controls.Add(this.splitPanel4);
            this.scMain.Name = "scMain";
            this.scMain.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.scMain.TabStop = false;
            // 
            // splitPanel2
            // 
            this.splitPanel2.Controls.Add(this.pvDescriptions);
            resources.ApplyResources(this.splitPanel2, "splitPanel2");
            this.splitPanel2.Name = "splitPanel2";
            this.splitPanel2.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.splitPanel2.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0.008982062F, 0F);
            this.splitPanel2.SizeInfo.SplitterCorrection = new System.Drawing.Size(7, 0);
            this.splitPanel2.TabStop = false;
            // 
            // splitPanel4
            // 
            this.splitPanel4.Controls.Add(this.gbAvailableDescriptions);
            resources.ApplyResources(this.splitPanel4, "splitPanel4");
            this.splitPanel4.Name = "splitPanel4";
            this.splitPanel4.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.splitPanel4.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(-0.008982033F, 0F);
            this.splitPanel4.SizeInfo.SplitterCorrection = new System.Drawing.Size(-7, 0);
            this.splitPanel4.TabStop = false;
            // 
            // DescriptionEditDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.Controls.Add(this.scMain);
            this.Controls.Add(this.cbKeepOnTop);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.ssDescriptionsColorStrip);
            this.Name = "DescriptionEditDlg";
            this.RootElement.ApplyShapeToControl = true;
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DescriptionEditDlg_FormClosing);
            this.Load += new System.EventHandler(this.DescriptionEditDlg_Load);
            this.VisibleChanged += new System.EventHandler(this.DescriptionEditDlg_VisibleChanged);
            this.Move += new System.EventHandler(this.DescriptionEditDlg_Move);
            this.Resize += new System.EventHandler(this.DescriptionEditDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gvAssignedDescriptions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAssignedDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAvailableDescriptions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAvailableDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElementPositions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElementPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPositionDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVariables.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssDescriptionsColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAvailableDescriptions)).EndInit();
            this.gbAvailableDescriptions.ResumeLayout(false);
            this.gbAvailableDescriptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintDescriptionImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintDescriptionLongtext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintDescriptionTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btFindPositionsWithDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssAvDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteUnused)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbAvCatalogue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbAvProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAvailableImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAvDescText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditDuplicate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAvDescriptionsSearchClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAvDescriptionsSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAvDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btFindElementsWithDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAssignedDescriptions)).EndInit();
            this.gbAssignedDescriptions.ResumeLayout(false);
            this.gbAssignedDescriptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btRemovePasteDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvAssignedImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRemoveDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAssDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCopyDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btPasteDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintLongText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAssDescText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pvDescriptions)).EndInit();
            this.pvDescriptions.ResumeLayout(false);
            this.pageElementDescriptions.ResumeLayout(false);
            this.pageElementDescriptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lPositionDescription)).EndInit();
            this.pageEditDescriptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbEditDescription)).EndInit();
            this.gbEditDescription.ResumeLayout(false);
            this.gbEditDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbEditPlainText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbEditFormattedText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancelEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSaveEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvEditImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditAddVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lEditText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lEditDescTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddEditBuildingStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lEditBuildingStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditMatchCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lEditMatchCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditText)).EndInit();
            this.pageEditVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btVarChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btVarDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btVarAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeepOnTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).EndInit();
            this.splitPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel4)).EndInit();
            this.splitPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private QCRadUI.QCRadGridView gvAssignedDescriptions;
        private QCRadUI.QCRadGridView gvAvailableDescriptions;
        private Telerik.WinControls.UI.RadStatusStrip ssDescriptionsColorStrip;
        private Telerik.WinControls.UI.RadGroupBox gbAvailableDescriptions;
        private Telerik.WinControls.UI.RadGroupBox gbAssignedDescriptions;
        private Telerik.WinControls.UI.RadPageView pvDescriptions;
        private Telerik.WinControls.UI.RadPageViewPage pageElementDescriptions;
        private Telerik.WinControls.UI.RadPageViewPage pageEditDescriptions;
        private Telerik.WinControls.UI.RadPageViewPage pageEditVariables;
        private Telerik.WinControls.UI.RadButton btAddDesc;
        private Telerik.WinControls.UI.RadButton btEditAvDesc;
        private Telerik.WinControls.UI.RadButton btFindElementsWithDesc;
        private Telerik.WinControls.UI.RadButton btRemoveDesc;
        private Telerik.WinControls.UI.RadButton btEditAssDesc;
        private Telerik.WinControls.UI.RadButton btCopyDesc;
        private Telerik.WinControls.UI.RadButton btPasteDesc;
        private Telerik.WinControls.UI.RadButton btEditAvDescriptionsSearchClear;
        private Telerik.WinControls.UI.RadTextBox tbAvDescriptionsSearch;
        private Telerik.WinControls.UI.RadLabel lEditDescTitle;
        private Telerik.WinControls.UI.RadTextBoxControl tbEditTitle;
        private Telerik.WinControls.UI.RadGroupBox gbEditDescription;
        private Telerik.WinControls.UI.RadLabel lEditText;
        private Telerik.WinControls.UI.RadDropDownList ddEditBuildingStep;
        private Telerik.WinControls.UI.RadLabel lEditBuildingStep;
        private Telerik.WinControls.UI.RadTextBoxControl tbEditMatchCode;
        private Telerik.WinControls.UI.RadLabel lEditMatchCode;
        private Telerik.WinControls.UI.RadButton btEditPrint;
        private Telerik.WinControls.UI.RadButton btEditDelete;
        private Telerik.WinControls.UI.RadButton btEditDuplicate;
        private Telerik.WinControls.UI.RadButton btEditNew;
        private Telerik.WinControls.UI.RadButton btEditSync;
        private Telerik.WinControls.UI.RadTextBoxControl tbAssDescText;
        private Telerik.WinControls.UI.RadTextBoxControl tbAvDescText;
        private QCRadUI.QCRadGridView gvElementPositions;
        private Telerik.WinControls.UI.RadListView lvAvailableImages;
        private Telerik.WinControls.UI.RadListView lvAssignedImages;
        private QCRadUI.QCRadGridView gvVariables;
        private Telerik.WinControls.UI.RadCheckBox cbShowVariables;
        private Telerik.WinControls.UI.RadButton btVarDelete;
        private Telerik.WinControls.UI.RadButton btVarAdd;
        private Telerik.WinControls.UI.RadButton btVarChange;
        private Telerik.WinControls.UI.RadButton btEditAddVariable;
        private Telerik.WinControls.UI.RadButton btClose;
        private Telerik.WinControls.UI.RadCheckBox cbKeepOnTop;
        private Telerik.WinControls.UI.RadButton btDeleteUnused;
        private Telerik.WinControls.UI.RadRadioButton rbAvCatalogue;
        private Telerik.WinControls.UI.RadRadioButton rbAvProject;
        private Telerik.WinControls.UI.RadSplitContainer scMain;
        private Telerik.WinControls.UI.SplitPanel splitPanel2;
        private Telerik.WinControls.UI.SplitPanel splitPanel4;
        private Telerik.WinControls.UI.RadStatusStrip ssAvDesc;
        private Telerik.WinControls.UI.RadListView lvEditImages;
        private Telerik.WinControls.UI.RadButton btEditImages;
        private Telerik.WinControls.UI.RadButton btSaveEdit;
        private Telerik.WinControls.UI.RadButton btCancelEdit;
        private Telerik.WinControls.UI.RadTextBox tbEditText;
        private Telerik.WinControls.UI.RadRadioButton rbEditFormattedText;
        private Telerik.WinControls.UI.RadRadioButton rbEditPlainText;
        private TextEditControl rteEditText;
        private Telerik.WinControls.UI.RadButton btRemovePasteDesc;
        private Telerik.WinControls.UI.RadButton btFindPositionsWithDesc;
        private Telerik.WinControls.UI.RadTextBox tbPositionDescription;
        private Telerik.WinControls.UI.RadLabel lPositionDescription;
        private Telerik.WinControls.UI.RadCheckBox cbPrintImages;
        private Telerik.WinControls.UI.RadCheckBox cbPrintLongText;
        private Telerik.WinControls.UI.RadCheckBox cbPrintTitle;
        private Telerik.WinControls.UI.RadCheckBox cbPrint;
        private Telerik.WinControls.UI.RadCheckBox cbPrintDescriptionImages;
        private Telerik.WinControls.UI.RadCheckBox cbPrintDescriptionLongtext;
        private Telerik.WinControls.UI.RadCheckBox cbPrintDescriptionTitle;
        private Telerik.WinControls.UI.RadCheckBox cbPrintDescription;
    }
}
