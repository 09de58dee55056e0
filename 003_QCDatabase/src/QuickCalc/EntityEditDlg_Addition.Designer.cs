using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QCRadUI;

namespace QuickCalc
{
    partial class EntityEditDlg_Addition
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityEditDlg_Addition));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvEntity = new QCRadUI.QCRadGridView();
            this.btNewEntity = new Telerik.WinControls.UI.RadButton();
            this.btRenameElementGroup = new Telerik.WinControls.UI.RadButton();
            this.btDeleteElementGroup = new Telerik.WinControls.UI.RadButton();
            this.btClose = new Telerik.WinControls.UI.RadButton();
            this.ssDescriptionsColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.tbValue = new QuickCalc.CalcTextBox();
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
            // 
            // 
            // 
            this.gvEntity.RootElement.AccessibleDescription = null;
            this.gvEntity.RootElement.AccessibleName = null;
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
            // 
            // 
            // 
            this.btNewEntity.RootElement.AccessibleDescription = null;
            this.btNewEntity.RootElement.AccessibleName = null;
            this.btNewEntity.Click += new System.EventHandler(this.btNewEntity_Click);
            // 
            // btRenameElementGroup
            // 
            resources.ApplyResources(this.btRenameElementGroup, "btRenameElementGroup");
            this.btRenameElementGroup.Name = "btRenameElementGroup";
            // 
            // 
            // 
            this.btRenameElementGroup.RootElement.AccessibleDescription = null;
            this.btRenameElementGroup.RootElement.AccessibleName = null;
            this.btRenameElementGroup.Click += new System.EventHandler(this.btRenameEntity_Click);
            // 
            // btDeleteElementGroup
            // 
            resources.ApplyResources(this.btDeleteElementGroup, "btDeleteElementGroup");
            this.btDeleteElementGroup.Name = "btDeleteElementGroup";
            // 
            // 
            // 
            this.btDeleteElementGroup.RootElement.AccessibleDescription = null;
            this.btDeleteElementGroup.RootElement.AccessibleName = null;
            this.btDeleteElementGroup.Click += new System.EventHandler(this.btDeleteEntity_Click);
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Name = "btClose";
            // 
            // 
            // 
            this.btClose.RootElement.AccessibleDescription = null;
            this.btClose.RootElement.AccessibleName = null;
            this.btClose.Click += new System.EventHandler(this.btOK_Click);
            // 
            // ssDescriptionsColorStrip
            // 
            resources.ApplyResources(this.ssDescriptionsColorStrip, "ssDescriptionsColorStrip");
            this.ssDescriptionsColorStrip.EnableTheming = false;
            this.ssDescriptionsColorStrip.Name = "ssDescriptionsColorStrip";
            // 
            // 
            // 
            this.ssDescriptionsColorStrip.RootElement.AccessibleDescription = null;
            this.ssDescriptionsColorStrip.RootElement.AccessibleName = null;
            // 
            // tbValue
            // 
            resources.ApplyResources(this.tbValue, "tbValue");
            this.tbValue.BackColor = System.Drawing.Color.Transparent;
            this.tbValue.CalcInputWidth = 100;
            this.tbValue.CalcString = null;
            this.tbValue.CalcUnit = null;
            this.tbValue.InfoString = null;
            this.tbValue.Name = "tbValue";
            this.tbValue.ShowCalcStringLabel = false;
            this.tbValue.Value = 0D;
            this.tbValue.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tbValue_PropertyChanged);
            // 
            // EntityEditDlg_Addition
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.ssDescriptionsColorStrip);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btDeleteElementGroup);
            this.Controls.Add(this.btRenameElementGroup);
            this.Controls.Add(this.btNewEntity);
            this.Controls.Add(this.gvEntity);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntityEditDlg_Addition";
            // 
            // 
            // 
            this.RootElement.AccessibleDescription = null;
            this.RootElement.AccessibleName = null;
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

        #endregion

        private QCRadGridView gvEntity;
        private Telerik.WinControls.UI.RadButton btNewEntity;
        private Telerik.WinControls.UI.RadButton btRenameElementGroup;
        private Telerik.WinControls.UI.RadButton btDeleteElementGroup;
        private Telerik.WinControls.UI.RadButton btClose;
        private Telerik.WinControls.UI.RadStatusStrip ssDescriptionsColorStrip;
        private CalcTextBox tbValue;
    }
}
