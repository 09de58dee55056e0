namespace QuickCalc
{
    partial class NotesDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotesDlg));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvNotes = new QCRadUI.QCRadGridView();
            this.btClose = new Telerik.WinControls.UI.RadButton();
            this.tbSubject = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lSubject = new Telerik.WinControls.UI.RadLabel();
            this.lCrossReference = new Telerik.WinControls.UI.RadLabel();
            this.tbCrossReference = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lText = new Telerik.WinControls.UI.RadLabel();
            this.tbText = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lGroup = new Telerik.WinControls.UI.RadLabel();
            this.ddGroup = new Telerik.WinControls.UI.RadDropDownList();
            this.ddLG = new Telerik.WinControls.UI.RadDropDownList();
            this.lLG = new Telerik.WinControls.UI.RadLabel();
            this.btAddNote = new Telerik.WinControls.UI.RadButton();
            this.btDeleteNote = new Telerik.WinControls.UI.RadButton();
            this.btSaveNote = new Telerik.WinControls.UI.RadButton();
            this.tbNotesSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btNotesSearchClear = new Telerik.WinControls.UI.RadButton();
            this.lvImages = new Telerik.WinControls.UI.RadListView();
            this.btEditImages = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotes.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCrossReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCrossReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddLG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSaveNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNotesSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btNotesSearchClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvNotes
            // 
            resources.ApplyResources(this.gvNotes, "gvNotes");
            this.gvNotes.AutoSizeRows = true;
            this.gvNotes.EnableCustomFiltering = true;
            this.gvNotes.MasterTemplate.AllowAddNewRow = false;
            this.gvNotes.MasterTemplate.AllowColumnChooser = false;
            this.gvNotes.MasterTemplate.AllowColumnReorder = false;
            this.gvNotes.MasterTemplate.AllowColumnResize = false;
            this.gvNotes.MasterTemplate.AllowDeleteRow = false;
            this.gvNotes.MasterTemplate.AllowEditRow = false;
            this.gvNotes.MasterTemplate.AllowRowResize = false;
            this.gvNotes.MasterTemplate.AutoGenerateColumns = false;
            this.gvNotes.MasterTemplate.EnableCustomFiltering = true;
            this.gvNotes.MasterTemplate.EnableFiltering = true;
            this.gvNotes.MasterTemplate.ShowFilteringRow = false;
            this.gvNotes.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvNotes.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvNotes.Name = "gvNotes";
            this.gvNotes.ReadOnly = true;
            this.gvNotes.ShowGroupPanel = false;
            this.gvNotes.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvNotes_CellFormatting);
            this.gvNotes.SelectionChanged += new System.EventHandler(this.gvNotes_SelectionChanged);
            this.gvNotes.ContextMenuOpening += new Telerik.WinControls.UI.ContextMenuOpeningEventHandler(this.gvNotes_ContextMenuOpening);
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Name = "btClose";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // tbSubject
            // 
            resources.ApplyResources(this.tbSubject, "tbSubject");
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.TextChanged += new System.EventHandler(this.Text_Changed);
            this.tbSubject.Leave += new System.EventHandler(this.Focus_Leave);
            // 
            // lSubject
            // 
            resources.ApplyResources(this.lSubject, "lSubject");
            this.lSubject.Name = "lSubject";
            // 
            // lCrossReference
            // 
            resources.ApplyResources(this.lCrossReference, "lCrossReference");
            this.lCrossReference.Name = "lCrossReference";
            // 
            // tbCrossReference
            // 
            resources.ApplyResources(this.tbCrossReference, "tbCrossReference");
            this.tbCrossReference.Multiline = true;
            this.tbCrossReference.Name = "tbCrossReference";
            this.tbCrossReference.TextChanged += new System.EventHandler(this.Text_Changed);
            this.tbCrossReference.Leave += new System.EventHandler(this.Focus_Leave);
            // 
            // lText
            // 
            resources.ApplyResources(this.lText, "lText");
            this.lText.Name = "lText";
            // 
            // tbText
            // 
            resources.ApplyResources(this.tbText, "tbText");
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.TextChanged += new System.EventHandler(this.Text_Changed);
            this.tbText.Leave += new System.EventHandler(this.Focus_Leave);
            // 
            // lGroup
            // 
            resources.ApplyResources(this.lGroup, "lGroup");
            this.lGroup.Name = "lGroup";
            // 
            // ddGroup
            // 
            resources.ApplyResources(this.ddGroup, "ddGroup");
            this.ddGroup.AutoCompleteDisplayMember = null;
            this.ddGroup.AutoCompleteValueMember = null;
            this.ddGroup.Name = "ddGroup";
            this.ddGroup.SelectedValueChanged += new System.EventHandler(this.Text_Changed);
            this.ddGroup.VisualListItemFormatting += new Telerik.WinControls.UI.VisualListItemFormattingEventHandler(this.ddGroup_VisualListItemFormatting);
            this.ddGroup.Leave += new System.EventHandler(this.Focus_Leave);
            // 
            // ddLG
            // 
            resources.ApplyResources(this.ddLG, "ddLG");
            this.ddLG.AutoCompleteDisplayMember = null;
            this.ddLG.AutoCompleteValueMember = null;
            this.ddLG.Name = "ddLG";
            this.ddLG.SelectedValueChanged += new System.EventHandler(this.Text_Changed);
            this.ddLG.VisualListItemFormatting += new Telerik.WinControls.UI.VisualListItemFormattingEventHandler(this.ddLG_VisualListItemFormatting);
            this.ddLG.Leave += new System.EventHandler(this.Focus_Leave);
            // 
            // lLG
            // 
            resources.ApplyResources(this.lLG, "lLG");
            this.lLG.Name = "lLG";
            // 
            // btAddNote
            // 
            resources.ApplyResources(this.btAddNote, "btAddNote");
            this.btAddNote.Name = "btAddNote";
            this.btAddNote.Click += new System.EventHandler(this.btAddNote_Click);
            // 
            // btDeleteNote
            // 
            resources.ApplyResources(this.btDeleteNote, "btDeleteNote");
            this.btDeleteNote.Name = "btDeleteNote";
            this.btDeleteNote.Click += new System.EventHandler(this.btDeleteNote_Click);
            // 
            // btSaveNote
            // 
            resources.ApplyResources(this.btSaveNote, "btSaveNote");
            this.btSaveNote.Name = "btSaveNote";
            this.btSaveNote.Click += new System.EventHandler(this.btSaveNote_Click);
            // 
            // tbNotesSearch
            // 
            resources.ApplyResources(this.tbNotesSearch, "tbNotesSearch");
            this.tbNotesSearch.Name = "tbNotesSearch";
            this.tbNotesSearch.TextChanged += new System.EventHandler(this.tbNotesSearch_TextChanged);
            this.tbNotesSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbNotesSearch_KeyUp);
            // 
            // btNotesSearchClear
            // 
            resources.ApplyResources(this.btNotesSearchClear, "btNotesSearchClear");
            this.btNotesSearchClear.Name = "btNotesSearchClear";
            this.btNotesSearchClear.Click += new System.EventHandler(this.btNotesSearchClear_Click);
            // 
            // lvImages
            // 
            this.lvImages.AllowEdit = false;
            this.lvImages.AllowRemove = false;
            resources.ApplyResources(this.lvImages, "lvImages");
            this.lvImages.FullRowSelect = false;
            this.lvImages.ItemSize = new System.Drawing.Size(64, 64);
            this.lvImages.Name = "lvImages";
            this.lvImages.ShowColumnHeaders = false;
            this.lvImages.ViewType = Telerik.WinControls.UI.ListViewType.IconsView;
            this.lvImages.VisualItemCreating += new Telerik.WinControls.UI.ListViewVisualItemCreatingEventHandler(this.lvImages_VisualItemCreating);
            // 
            // btEditImages
            // 
            resources.ApplyResources(this.btEditImages, "btEditImages");
            this.btEditImages.Name = "btEditImages";
            this.btEditImages.Click += new System.EventHandler(this.btEditImages_Click);
            // 
            // NotesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btEditImages);
            this.Controls.Add(this.lvImages);
            this.Controls.Add(this.btNotesSearchClear);
            this.Controls.Add(this.tbNotesSearch);
            this.Controls.Add(this.gvNotes);
            this.Controls.Add(this.btSaveNote);
            this.Controls.Add(this.btDeleteNote);
            this.Controls.Add(this.btAddNote);
            this.Controls.Add(this.lLG);
            this.Controls.Add(this.ddLG);
            this.Controls.Add(this.ddGroup);
            this.Controls.Add(this.lGroup);
            this.Controls.Add(this.lText);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.lCrossReference);
            this.Controls.Add(this.tbCrossReference);
            this.Controls.Add(this.lSubject);
            this.Controls.Add(this.tbSubject);
            this.Controls.Add(this.btClose);
            this.Name = "NotesDlg";
            this.RootElement.ApplyShapeToControl = true;
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NotesDlg_FormClosing);
            this.Load += new System.EventHandler(this.NotesDlg_Load);
            this.Shown += new System.EventHandler(this.NotesDlg_Shown);
            this.Move += new System.EventHandler(this.NotesDlg_Move);
            this.Resize += new System.EventHandler(this.NotesDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gvNotes.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lCrossReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCrossReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddLG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lLG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btAddNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSaveNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNotesSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btNotesSearchClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btEditImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.RadButton btClose;
        private Telerik.WinControls.UI.RadTextBoxControl tbSubject;
        private Telerik.WinControls.UI.RadLabel lSubject;
        private Telerik.WinControls.UI.RadLabel lCrossReference;
        private Telerik.WinControls.UI.RadTextBoxControl tbCrossReference;
        private Telerik.WinControls.UI.RadLabel lText;
        private Telerik.WinControls.UI.RadTextBoxControl tbText;
        private Telerik.WinControls.UI.RadLabel lGroup;
        private Telerik.WinControls.UI.RadDropDownList ddGroup;
        private Telerik.WinControls.UI.RadDropDownList ddLG;
        private Telerik.WinControls.UI.RadLabel lLG;
        private Telerik.WinControls.UI.RadButton btAddNote;
        private Telerik.WinControls.UI.RadButton btDeleteNote;
        private Telerik.WinControls.UI.RadButton btSaveNote;
        private QCRadUI.QCRadGridView gvNotes;
        private Telerik.WinControls.UI.RadTextBox tbNotesSearch;
        private Telerik.WinControls.UI.RadButton btNotesSearchClear;
        private Telerik.WinControls.UI.RadListView lvImages;
        private Telerik.WinControls.UI.RadButton btEditImages;
    }
}
