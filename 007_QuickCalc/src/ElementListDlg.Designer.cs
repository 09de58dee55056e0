namespace QuickCalc
{
    partial class ElementListDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementListDlg));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvElements = new Telerik.WinControls.UI.RadGridView();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.lDescription = new Telerik.WinControls.UI.RadLabel();
            this.ssColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            ((System.ComponentModel.ISupportInitialize)(this.gvElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElements.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvElements
            // 
            resources.ApplyResources(this.gvElements, "gvElements");
            // 
            // 
            // 
            this.gvElements.MasterTemplate.AllowAddNewRow = false;
            this.gvElements.MasterTemplate.AllowCellContextMenu = false;
            this.gvElements.MasterTemplate.AllowColumnChooser = false;
            this.gvElements.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvElements.MasterTemplate.AllowColumnReorder = false;
            this.gvElements.MasterTemplate.AllowColumnResize = false;
            this.gvElements.MasterTemplate.AllowDeleteRow = false;
            this.gvElements.MasterTemplate.AllowDragToGroup = false;
            this.gvElements.MasterTemplate.AllowEditRow = false;
            this.gvElements.MasterTemplate.AllowRowResize = false;
            this.gvElements.MasterTemplate.AutoGenerateColumns = false;
            this.gvElements.MasterTemplate.EnableGrouping = false;
            this.gvElements.MasterTemplate.EnableSorting = false;
            this.gvElements.MasterTemplate.ShowColumnHeaders = false;
            this.gvElements.MasterTemplate.ShowFilteringRow = false;
            this.gvElements.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvElements.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvElements.Name = "gvElements";
            this.gvElements.ReadOnly = true;
            this.gvElements.ShowGroupPanel = false;
            this.gvElements.ShowRowErrors = false;
            this.gvElements.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gvElements_CellFormatting);
            this.gvElements.SelectionChanged += new System.EventHandler(this.gvElements_SelectionChanged);
            this.gvElements.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.gvElements_ToolTipTextNeeded);
            this.gvElements.DoubleClick += new System.EventHandler(this.gvElements_DoubleClick);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // lDescription
            // 
            resources.ApplyResources(this.lDescription, "lDescription");
            this.lDescription.Name = "lDescription";
            // 
            // ssColorStrip
            // 
            resources.ApplyResources(this.ssColorStrip, "ssColorStrip");
            this.ssColorStrip.EnableTheming = false;
            this.ssColorStrip.Name = "ssColorStrip";
            // 
            // ElementListDlg
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.ssColorStrip);
            this.Controls.Add(this.lDescription);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.gvElements);
            this.Name = "ElementListDlg";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.gvElements.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadGridView gvElements;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;
        private Telerik.WinControls.UI.RadLabel lDescription;
        private Telerik.WinControls.UI.RadStatusStrip ssColorStrip;
    }
}
