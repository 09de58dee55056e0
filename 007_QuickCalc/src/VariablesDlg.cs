/*
 * Shows a variable-management control for one project and remembers the dialog's screen position
 * between openings. The constructor gives the project row and current data to the hosted control,
 * and a double-click on a variable opens it for editing. Load builds a WindowRestorer from the
 * saved position setting. Move and Resize keep it updated, and FormClosing copies its position
 * back into settings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QCDatabase;
using Entities = QCDatabase.Entities;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    public class VariablesDlg : RadForm
    {
        Entities.Project _prjRow = null;
        QCCurrentData _CurData = null;
        WindowRestorer VarDlgRestorer = null;

        private System.ComponentModel.IContainer components = null;
        private VarMgmtCtrl varCtrl;
        private Telerik.WinControls.UI.RadButton btClose;

        public VariablesDlg(Entities.Project prjRow, QCCurrentData curData)
        {
            InitializeComponent();
            this.LoadToolTips();

            _prjRow = prjRow;
            _CurData = curData;
            varCtrl.CurrentData = _CurData;
            varCtrl.CurrentProjectRow = _prjRow;
            varCtrl.OnVarDoubleClick += VarCtrl_DoubleClick;
        }

        private void VarCtrl_DoubleClick(object sender, EventArgs e)
        {
            varCtrl.EditCurrentVariable();
        }
        private void varCtrl_OnVarChanged(object source, VarEventArgs e)
        {
        }

        private void VariablesDlg_Load(object sender, EventArgs e)
        {
            // The restorer is created in Load, not in the constructor, so it starts from the
            // stored setting once the form exists.
            VarDlgRestorer = new WindowRestorer(this,
                Properties.QuickCalcSettings.Default.VarDialogPosition);
        }
        private void VariablesDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This only assigns the in-memory setting; nothing in this dialog calls Save.
            Properties.QuickCalcSettings.Default.VarDialogPosition =
                    VarDlgRestorer.WindowPosition;
        }
        private void VariablesDlg_Move(object sender, EventArgs e)
        {
            // The null check matters because InitializeComponent applies size and location
            // resources, which can raise Move or Resize before Load has created the restorer.
            if (VarDlgRestorer != null) VarDlgRestorer.TrackWindow();
        }
        private void VariablesDlg_Resize(object sender, EventArgs e)
        {
            if (VarDlgRestorer != null) VarDlgRestorer.TrackWindow();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btClose has DialogResult OK, so clicking it closes the dialog when shown modally,
        /// without a Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariablesDlg));
            this.btClose = new Telerik.WinControls.UI.RadButton();
            this.varCtrl = new VarMgmtCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Name = "btClose";
            this.btClose.RootElement.AccessibleDescription = resources.GetString("btClose.RootElement.AccessibleDescription");
            this.btClose.RootElement.AccessibleName = resources.GetString("btClose.RootElement.AccessibleName");
            this.btClose.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btClose.RootElement.Alignment")));
            this.btClose.RootElement.AngleTransform = ((float)(resources.GetObject("btClose.RootElement.AngleTransform")));
            this.btClose.RootElement.FlipText = ((bool)(resources.GetObject("btClose.RootElement.FlipText")));
            this.btClose.RootElement.KeyTip = resources.GetString("btClose.RootElement.KeyTip");
            this.btClose.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btClose.RootElement.Margin")));
            this.btClose.RootElement.Text = resources.GetString("btClose.RootElement.Text");
            this.btClose.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btClose.RootElement.TextOrientation")));
            this.btClose.RootElement.ToolTipText = resources.GetString("btClose.RootElement.ToolTipText");
            // 
            // varCtrl
            // 
            resources.ApplyResources(this.varCtrl, "varCtrl");
            this.varCtrl.Name = "varCtrl";
            this.varCtrl.OnVarChanged += new VarChangedEvent(this.varCtrl_OnVarChanged);
            // 
            // VariablesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.varCtrl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VariablesDlg";
            this.RootElement.AccessibleDescription = resources.GetString("VariablesDlg.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("VariablesDlg.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("VariablesDlg.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("VariablesDlg.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("VariablesDlg.RootElement.FlipText")));
            this.RootElement.KeyTip = resources.GetString("VariablesDlg.RootElement.KeyTip");
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("VariablesDlg.RootElement.Margin")));
            this.RootElement.Text = resources.GetString("VariablesDlg.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("VariablesDlg.RootElement.TextOrientation")));
            this.RootElement.ToolTipText = resources.GetString("VariablesDlg.RootElement.ToolTipText");
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VariablesDlg_FormClosing);
            this.Load += new System.EventHandler(this.VariablesDlg_Load);
            this.Move += new System.EventHandler(this.VariablesDlg_Move);
            this.Resize += new System.EventHandler(this.VariablesDlg_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
