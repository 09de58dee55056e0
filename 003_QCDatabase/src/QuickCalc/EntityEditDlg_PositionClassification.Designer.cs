namespace QuickCalc
{
    partial class EntityEditDlg_PositionClassification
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityEditDlg_PositionClassification));
            this.btNewEntity = new Telerik.WinControls.UI.RadButton();
            this.btRenameElementGroup = new Telerik.WinControls.UI.RadButton();
            this.btDeleteElementGroup = new Telerik.WinControls.UI.RadButton();
            this.btClose = new Telerik.WinControls.UI.RadButton();
            this.ssDescriptionsColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.btNewChild = new Telerik.WinControls.UI.RadButton();
            this.tvClasses = new Telerik.WinControls.UI.RadTreeView();
            this.btImport = new Telerik.WinControls.UI.RadButton();
            this.btExport = new Telerik.WinControls.UI.RadButton();
            this.btRenameSortString = new Telerik.WinControls.UI.RadButton();
            this.btSearchClear = new Telerik.WinControls.UI.RadButton();
            this.tbSearch = new Telerik.WinControls.UI.RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.btNewEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRenameElementGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteElementGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssDescriptionsColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btNewChild)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvClasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRenameSortString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSearchClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.btNewEntity, "btNewEntity");
            this.btNewEntity.Name = "btNewEntity";
            this.btNewEntity.Click += new System.EventHandler(this.btNewEntity_Click);

            resources.ApplyResources(this.btRenameElementGroup, "btRenameElementGroup");
            this.btRenameElementGroup.Name = "btRenameElementGroup";
            this.btRenameElementGroup.Click += new System.EventHandler(this.btRenameEntity_Click);

            resources.ApplyResources(this.btDeleteElementGroup, "btDeleteElementGroup");
            this.btDeleteElementGroup.Name = "btDeleteElementGroup";
            this.btDeleteElementGroup.Click += new System.EventHandler(this.btDeleteEntity_Click);

            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Name = "btClose";
            this.btClose.Click += new System.EventHandler(this.btOK_Click);

            resources.ApplyResources(this.ssDescriptionsColorStrip, "ssDescriptionsColorStrip");
            this.ssDescriptionsColorStrip.EnableTheming = false;
            this.ssDescriptionsColorStrip.Name = "ssDescriptionsColorStrip";

            resources.ApplyResources(this.btNewChild, "btNewChild");
            this.btNewChild.Name = "btNewChild";
            this.btNewChild.Click += new System.EventHandler(this.btNewChild_Click);

            this.tvClasses.AllowPlusMinusAnimation = true;
            resources.ApplyResources(this.tvClasses, "tvClasses");
            this.tvClasses.Name = "tvClasses";
            this.tvClasses.SpacingBetweenNodes = -1;
            this.tvClasses.NodeMouseDoubleClick += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.tvClasses_NodeMouseDoubleClick);
            this.tvClasses.NodeFormatting += new Telerik.WinControls.UI.TreeNodeFormattingEventHandler(this.tvClasses_NodeFormatting);

            resources.ApplyResources(this.btImport, "btImport");
            this.btImport.Name = "btImport";
            this.btImport.Click += new System.EventHandler(this.btImport_Click);

            resources.ApplyResources(this.btExport, "btExport");
            this.btExport.Name = "btExport";
            this.btExport.Click += new System.EventHandler(this.btExport_Click);

            resources.ApplyResources(this.btRenameSortString, "btRenameSortString");
            this.btRenameSortString.Name = "btRenameSortString";
            this.btRenameSortString.Click += new System.EventHandler(this.btRenameSortString_Click);

            resources.ApplyResources(this.btSearchClear, "btSearchClear");
            this.btSearchClear.Name = "btSearchClear";
            this.btSearchClear.Click += new System.EventHandler(this.btSearchClear_Click);

            resources.ApplyResources(this.tbSearch, "tbSearch");
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btSearchClear);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.btRenameSortString);
            this.Controls.Add(this.btExport);
            this.Controls.Add(this.btImport);
            this.Controls.Add(this.tvClasses);
            this.Controls.Add(this.btNewChild);
            this.Controls.Add(this.ssDescriptionsColorStrip);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btDeleteElementGroup);
            this.Controls.Add(this.btRenameElementGroup);
            this.Controls.Add(this.btNewEntity);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntityEditDlg_PositionClassification";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntityEditDlg_FormClosing);
            this.Load += new System.EventHandler(this.EntityEditDlg_Load);
            this.Shown += new System.EventHandler(this.EntityEditDlg_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EntityEditDlg_KeyUp);
            this.Move += new System.EventHandler(this.EntityEditDlg_Move);
            this.Resize += new System.EventHandler(this.EntityEditDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.btNewEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRenameElementGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteElementGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssDescriptionsColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btNewChild)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvClasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRenameSortString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btSearchClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadButton btNewEntity;
        private Telerik.WinControls.UI.RadButton btRenameElementGroup;
        private Telerik.WinControls.UI.RadButton btDeleteElementGroup;
        private Telerik.WinControls.UI.RadButton btClose;
        private Telerik.WinControls.UI.RadStatusStrip ssDescriptionsColorStrip;
        private Telerik.WinControls.UI.RadButton btNewChild;
        private Telerik.WinControls.UI.RadTreeView tvClasses;
        private Telerik.WinControls.UI.RadButton btImport;
        private Telerik.WinControls.UI.RadButton btExport;
        private Telerik.WinControls.UI.RadButton btRenameSortString;
        private Telerik.WinControls.UI.RadButton btSearchClear;
        private Telerik.WinControls.UI.RadTextBox tbSearch;
    }
}
