namespace QCDatabase.Dialogs
{
	partial class TextEditDlg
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextEditDlg));
			this.btOK = new Telerik.WinControls.UI.RadButton();
			this.btCancel = new Telerik.WinControls.UI.RadButton();
			this.tbText = new Telerik.WinControls.UI.RadTextBoxControl();
			this.lNewLineHelp = new Telerik.WinControls.UI.RadLabel();
			this.btInsertVariable = new Telerik.WinControls.UI.RadButton();
			this.lTextIsDuplicate = new Telerik.WinControls.UI.RadLabel();
			this.lValuePreview = new QuickCalc.RadCopyLabel();
			this.lCharsValue = new Telerik.WinControls.UI.RadLabel();
			this.lCharsText = new Telerik.WinControls.UI.RadLabel();
			this.ssColorStrip = new Telerik.WinControls.UI.RadStatusStrip();
			((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lNewLineHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btInsertVariable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lTextIsDuplicate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lValuePreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lCharsValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lCharsText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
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
			// tbText
			// 
			resources.ApplyResources(this.tbText, "tbText");
			this.tbText.Multiline = true;
			this.tbText.Name = "tbText";
			this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
			// 
			// lNewLineHelp
			// 
			resources.ApplyResources(this.lNewLineHelp, "lNewLineHelp");
			this.lNewLineHelp.Name = "lNewLineHelp";
			// 
			// btInsertVariable
			// 
			resources.ApplyResources(this.btInsertVariable, "btInsertVariable");
			this.btInsertVariable.Name = "btInsertVariable";
			this.btInsertVariable.Click += new System.EventHandler(this.btInsertVariable_Click);
			// 
			// lTextIsDuplicate
			// 
			resources.ApplyResources(this.lTextIsDuplicate, "lTextIsDuplicate");
			this.lTextIsDuplicate.ForeColor = System.Drawing.Color.Red;
			this.lTextIsDuplicate.Name = "lTextIsDuplicate";
			// 
			// lValuePreview
			// 
			resources.ApplyResources(this.lValuePreview, "lValuePreview");
			this.lValuePreview.BackColor = System.Drawing.Color.Transparent;
			this.lValuePreview.Name = "lValuePreview";
			// 
			// lCharsValue
			// 
			resources.ApplyResources(this.lCharsValue, "lCharsValue");
			this.lCharsValue.Name = "lCharsValue";
			// 
			// lCharsText
			// 
			resources.ApplyResources(this.lCharsText, "lCharsText");
			this.lCharsText.Name = "lCharsText";
			// 
			// ssColorStrip
			// 
			resources.ApplyResources(this.ssColorStrip, "ssColorStrip");
			this.ssColorStrip.EnableTheming = false;
			this.ssColorStrip.Name = "ssColorStrip";
			// 
			// TextEditDlg
			// 
			this.AcceptButton = this.btOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.Controls.Add(this.ssColorStrip);
			this.Controls.Add(this.lCharsText);
			this.Controls.Add(this.lCharsValue);
			this.Controls.Add(this.lValuePreview);
			this.Controls.Add(this.lTextIsDuplicate);
			this.Controls.Add(this.btInsertVariable);
			this.Controls.Add(this.lNewLineHelp);
			this.Controls.Add(this.tbText);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Name = "TextEditDlg";
			// 
			// 
			// 
			this.RootElement.ApplyShapeToControl = true;
			this.Shown += new System.EventHandler(this.TextEditDlg_Shown);
			((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lNewLineHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btInsertVariable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lTextIsDuplicate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lValuePreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lCharsValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lCharsText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ssColorStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Telerik.WinControls.UI.RadButton btOK;
		private Telerik.WinControls.UI.RadButton btCancel;
		private Telerik.WinControls.UI.RadTextBoxControl tbText;
		private Telerik.WinControls.UI.RadLabel lNewLineHelp;
		private Telerik.WinControls.UI.RadButton btInsertVariable;
		private Telerik.WinControls.UI.RadLabel lTextIsDuplicate;
		private QuickCalc.RadCopyLabel lValuePreview;
		private Telerik.WinControls.UI.RadLabel lCharsValue;
		private Telerik.WinControls.UI.RadLabel lCharsText;
		private Telerik.WinControls.UI.RadStatusStrip ssColorStrip;
	}
}
