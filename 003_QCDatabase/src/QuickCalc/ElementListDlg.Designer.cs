using System;
using System.Windows.Forms;

namespace QuickCalc
{
    partial class ElementListDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private QCRadUI.QCRadGridView gvElements;
        private Telerik.WinControls.UI.RadButton btOK;
        private Telerik.WinControls.UI.RadButton btCancel;
        private Telerik.WinControls.UI.RadLabel lDescription;
        private Telerik.WinControls.UI.RadStatusStrip ssColorStrip;
        private Telerik.WinControls.UI.RadTextBox tbSearch;
        private Telerik.WinControls.UI.RadButton btClearSearch;
        private Telerik.WinControls.UI.RadCheckBox cbGrouping;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementListDlg));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvElements = new QCRadUI.QCRadGridView();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.lDescription = new Telerik.WinControls.UI.RadLabel();
            this.ssColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.tbSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btClearSearch = new Telerik.WinControls.UI.RadButton();
            this.cbGrouping = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.gvElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElements.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGrouping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvElements
            // 
            resources.ApplyResources(this.gvElements, "gvElements");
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
            this.gvElements.SelectionChanged += new EventHandler(this.gvElements_SelectionChanged);
            this.gvElements.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.gvElements_ToolTipTextNeeded);
            this.gvElements.DoubleClick += new EventHandler(this.gvElements_DoubleClick);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Name = "btOK";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = DialogResult.Cancel;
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
            // tbSearch
            // 
            resources.ApplyResources(this.tbSearch, "tbSearch");
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.TextChanged += new EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.KeyUp += new KeyEventHandler(this.tbSearch_KeyUp);
            // 
            // btClearSearch
            // 
            resources.ApplyResources(this.btClearSearch, "btClearSearch");
            this.btClearSearch.Name = "btClearSearch";
            this.btClearSearch.Click += new EventHandler(this.btClearSearch_Click);
            // 
            // cbGrouping
            // 
            resources.ApplyResources(this.cbGrouping, "cbGrouping");
            this.cbGrouping.Name = "cbGrouping";
            this.cbGrouping.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbGrouping_ToggleStateChanged);
            // 
            // ElementListDlg
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.cbGrouping);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.btClearSearch);
            this.Controls.Add(this.ssColorStrip);
            this.Controls.Add(this.lDescription);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.gvElements);
            this.Name = "ElementListDlg";
            this.RootElement.ApplyShapeToControl = true;
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.gvElements.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btClearSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGrouping)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    #endregion
}
}
