namespace QuickCalc
{
    partial class EntityEditDlg_PriceGroup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityEditDlg_PriceGroup));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvEntity = new QCRadUI.QCRadGridView();
            this.btNewEntity = new Telerik.WinControls.UI.RadButton();
            this.btRenameElementGroup = new Telerik.WinControls.UI.RadButton();
            this.btDeleteElementGroup = new Telerik.WinControls.UI.RadButton();
            this.btClose = new Telerik.WinControls.UI.RadButton();
            this.ssDescriptionsColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            ((System.ComponentModel.ISupportInitialize)(this.gvEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEntity.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btNewEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRenameElementGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteElementGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssDescriptionsColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvEntity
            // 
            resources.ApplyResources(this.gvEntity, "gvEntity");
            this.gvEntity.AutoSizeRows = true;
            this.gvEntity.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gvEntity.MasterTemplate.EnableGrouping = false;
            this.gvEntity.MasterTemplate.ShowColumnHeaders = false;
            this.gvEntity.MasterTemplate.ShowFilteringRow = false;
            this.gvEntity.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvEntity.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvEntity.Name = "gvEntity";
            this.gvEntity.ReadOnly = true;
            this.gvEntity.ShowGroupPanel = false;
            this.gvEntity.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvEntity_CellFormatting);
            this.gvEntity.CurrentCellChanged += new Telerik.WinControls.UI.CurrentCellChangedEventHandler(this.gvEntities_CurrentCellChanged);
            this.gvEntity.DoubleClick += new System.EventHandler(this.gvEntities_DoubleClick);
            this.gvEntity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gvEntities_KeyUp);
            // 
            // btNewEntity
            // 
            resources.ApplyResources(this.btNewEntity, "btNewEntity");
            this.btNewEntity.Name = "btNewEntity";
            this.btNewEntity.Click += new System.EventHandler(this.btNewEntity_Click);
            // 
            // btRenameElementGroup
            // 
            resources.ApplyResources(this.btRenameElementGroup, "btRenameElementGroup");
            this.btRenameElementGroup.Name = "btRenameElementGroup";
            this.btRenameElementGroup.Click += new System.EventHandler(this.btRenameEntity_Click);
            // 
            // btDeleteElementGroup
            // 
            resources.ApplyResources(this.btDeleteElementGroup, "btDeleteElementGroup");
            this.btDeleteElementGroup.Name = "btDeleteElementGroup";
            this.btDeleteElementGroup.Click += new System.EventHandler(this.btDeleteEntity_Click);
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Name = "btClose";
            this.btClose.Click += new System.EventHandler(this.btOK_Click);
            // 
            // ssDescriptionsColorStrip
            // 
            resources.ApplyResources(this.ssDescriptionsColorStrip, "ssDescriptionsColorStrip");
            this.ssDescriptionsColorStrip.EnableTheming = false;
            this.ssDescriptionsColorStrip.Name = "ssDescriptionsColorStrip";
            // 
            // EntityEditDlg_PriceGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ssDescriptionsColorStrip);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btDeleteElementGroup);
            this.Controls.Add(this.btRenameElementGroup);
            this.Controls.Add(this.btNewEntity);
            this.Controls.Add(this.gvEntity);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntityEditDlg_PriceGroup";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntityEditDlg_FormClosing);
            this.Load += new System.EventHandler(this.EntityEditDlg_Load);
            this.Shown += new System.EventHandler(this.EntityEditDlg_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EntityEditDlg_KeyUp);
            this.Move += new System.EventHandler(this.EntityEditDlg_Move);
            this.Resize += new System.EventHandler(this.EntityEditDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gvEntity.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btNewEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btRenameElementGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDeleteElementGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssDescriptionsColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private QCRadUI.QCRadGridView gvEntity;
        private Telerik.WinControls.UI.RadButton btNewEntity;
        private Telerik.WinControls.UI.RadButton btRenameElementGroup;
        private Telerik.WinControls.UI.RadButton btDeleteElementGroup;
        private Telerik.WinControls.UI.RadButton btClose;
        private Telerik.WinControls.UI.RadStatusStrip ssDescriptionsColorStrip;
    }
}
