namespace QCDatabase.Dialogs
{
	partial class VarConditionsDlg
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VarConditionsDlg));
			this.btClose = new Telerik.WinControls.UI.RadButton();
			this.pageContainer = new Telerik.WinControls.UI.RadPageView();
			this.pageConditions = new Telerik.WinControls.UI.RadPageViewPage();
			this.varCondCtrl = new QCDatabase.Controls.VarConditionsCtrl();
			this.pageVariables = new Telerik.WinControls.UI.RadPageViewPage();
			this.varCtrl = new QuickCalc.VarMgmtCtrl();
			this.ssColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
			((System.ComponentModel.ISupportInitialize)(this.btClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pageContainer)).BeginInit();
			this.pageContainer.SuspendLayout();
			this.pageConditions.SuspendLayout();
			this.pageVariables.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// btClose
			// 
			resources.ApplyResources(this.btClose, "btClose");
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btClose.Name = "btClose";
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// pageContainer
			// 
			resources.ApplyResources(this.pageContainer, "pageContainer");
			this.pageContainer.Controls.Add(this.pageConditions);
			this.pageContainer.Controls.Add(this.pageVariables);
			this.pageContainer.Name = "pageContainer";
			this.pageContainer.SelectedPage = this.pageConditions;
			((Telerik.WinControls.UI.RadPageViewStripElement)(this.pageContainer.GetChildAt(0))).StripButtons = unchecked((Telerik.WinControls.UI.StripViewButtons)(-1));
			// 
			// pageConditions
			// 
			resources.ApplyResources(this.pageConditions, "pageConditions");
			this.pageConditions.Controls.Add(this.varCondCtrl);
			this.pageConditions.ItemSize = new System.Drawing.SizeF(83F, 28F);
			this.pageConditions.Name = "pageConditions";
			// 
			// varCondCtrl
			// 
			resources.ApplyResources(this.varCondCtrl, "varCondCtrl");
			this.varCondCtrl.Name = "varCondCtrl";
			this.varCondCtrl.ParentItem = null;
			// 
			// pageVariables
			// 
			resources.ApplyResources(this.pageVariables, "pageVariables");
			this.pageVariables.Controls.Add(this.varCtrl);
			this.pageVariables.ItemSize = new System.Drawing.SizeF(102F, 28F);
			this.pageVariables.Name = "pageVariables";
			// 
			// varCtrl
			// 
			resources.ApplyResources(this.varCtrl, "varCtrl");
			this.varCtrl.CurrentData = null;
			this.varCtrl.Name = "varCtrl";
			this.varCtrl.ParentItems = null;
			this.varCtrl.ReadOnly = false;
			// 
			// ssColorStrip
			// 
			resources.ApplyResources(this.ssColorStrip, "ssColorStrip");
			this.ssColorStrip.EnableTheming = false;
			this.ssColorStrip.Name = "ssColorStrip";
			// 
			// VarConditionsDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pageContainer);
			this.Controls.Add(this.ssColorStrip);
			this.Controls.Add(this.btClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VarConditionsDlg";
			// 
			// 
			// 
			this.RootElement.ApplyShapeToControl = true;
			((System.ComponentModel.ISupportInitialize)(this.btClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pageContainer)).EndInit();
			this.pageContainer.ResumeLayout(false);
			this.pageConditions.ResumeLayout(false);
			this.pageVariables.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private QCDatabase.Controls.VarConditionsCtrl varCondCtrl;
		private Telerik.WinControls.UI.RadButton btClose;
		private Telerik.WinControls.UI.RadPageView pageContainer;
		private Telerik.WinControls.UI.RadPageViewPage pageVariables;
		private QuickCalc.VarMgmtCtrl varCtrl;
		private Telerik.WinControls.UI.RadPageViewPage pageConditions;
		private Telerik.WinControls.UI.RadStatusStrip ssColorStrip;
	}
}
