namespace QuickCalc
{
  partial class VariablesDlg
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariablesDlg));
      this.btClose = new Telerik.WinControls.UI.RadButton();
      this.varCtrl = new QuickCalc.VarMgmtCtrl();
      this.ssColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
      ((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // btClose
      // 
      resources.ApplyResources(this.btClose, "btClose");
      this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btClose.Name = "btClose";
      // 
      // varCtrl
      // 
      resources.ApplyResources(this.varCtrl, "varCtrl");
      this.varCtrl.CurrentData = null;
      this.varCtrl.Name = "varCtrl";
      this.varCtrl.ParentItems = null;
      this.varCtrl.ReadOnly = false;
      this.varCtrl.OnVarChanged += new QuickCalc.VarChangedEvent(this.varCtrl_OnVarChanged);
      // 
      // ssColorStrip
      // 
      resources.ApplyResources(this.ssColorStrip, "ssColorStrip");
      this.ssColorStrip.EnableTheming = false;
      this.ssColorStrip.Name = "ssColorStrip";
      // 
      // VariablesDlg
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ssColorStrip);
      this.Controls.Add(this.btClose);
      this.Controls.Add(this.varCtrl);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "VariablesDlg";
      this.RootElement.ApplyShapeToControl = true;
      this.ThemeName = "ControlDefault";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VariablesDlg_FormClosing);
      this.Load += new System.EventHandler(this.VariablesDlg_Load);
      this.Move += new System.EventHandler(this.VariablesDlg_Move);
      this.Resize += new System.EventHandler(this.VariablesDlg_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private VarMgmtCtrl varCtrl;
    private Telerik.WinControls.UI.RadButton btClose;
    private Telerik.WinControls.UI.RadStatusStrip ssColorStrip;
  }
}
