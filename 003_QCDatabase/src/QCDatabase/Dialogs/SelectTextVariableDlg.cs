/*
 * Wraps a SelectTextVariableCtrl in a window with no taskbar entry and passes the control's three
 * variable events on with the dialog as sender, so owners subscribe to the dialog only. The
 * constructor hands curData and parentItem to the control only after InitializeComponent has
 * created it. Insert just raises OnButtonInsertClicked; the owner then reads VarString, which is
 * taken from the control each time it is read.
 */
namespace QCDatabase.Dialogs
{
	using QCDatabase.Controls;
	using QCDatabase.Entities;
	using System;

	/// <summary>
	/// Modeless window around SelectTextVariableCtrl: Insert tells the owner to insert VarString.
	/// </summary>
	public class SelectTextVariableDlg : QuickCalc.QCRadForm
	{
		public delegate void ButtonInsertClickedEvent();

		public event ButtonInsertClickedEvent OnButtonInsertClicked;
		public event SelectTextVariableCtrl.VarChangedEvent OnVarChanged;
		public event SelectTextVariableCtrl.VarRenamedEvent OnVarRenamed;
		public event SelectTextVariableCtrl.VarDescriptionChangedEvent OnVarDescriptionChanged;

		private SelectTextVariableCtrl selectTextVariableCtrl;
		private Telerik.WinControls.UI.RadButton btInsert;

		public SelectTextVariableDlg(QCCurrentData curData, QCDbItem parentItem)
		{
			InitializeComponent();
			Text = QuickCalc.Properties.Resources.Title_Variable;
			selectTextVariableCtrl.SetData(curData, parentItem);
			// Each lambda reads the dialog's event when it fires, so handlers added after
			// construction are still reached.
			selectTextVariableCtrl.OnVarChanged += (s, e) => OnVarChanged?.Invoke(this, e);
			selectTextVariableCtrl.OnVarRenamed += (s, e) => OnVarRenamed?.Invoke(this, e);
			selectTextVariableCtrl.OnVarDescriptionChanged += (s, e) => OnVarDescriptionChanged?.Invoke(this, e);
		}

		public string VarString => selectTextVariableCtrl.VarString;

		public void SetCurrentVarString(string varString)
		{
			selectTextVariableCtrl.SetCurrentString(varString);
		}

		private void btInsert_Click(object sender, EventArgs e)
		{
			OnButtonInsertClicked?.Invoke();
		}

		private void InitializeComponent()
		{
			this.selectTextVariableCtrl = new SelectTextVariableCtrl();
			this.btInsert = new Telerik.WinControls.UI.RadButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// selectTextVariableCtrl
			// 
			this.selectTextVariableCtrl.Location = new System.Drawing.Point(0, 0);
			this.selectTextVariableCtrl.Name = "selectTextVariableCtrl";
			this.selectTextVariableCtrl.Size = new System.Drawing.Size(720, 570);
			this.selectTextVariableCtrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.selectTextVariableCtrl.TabIndex = 0;
			// 
			// btInsert
			// 
			this.btInsert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btInsert.Location = new System.Drawing.Point(598, 576);
			this.btInsert.Name = "btInsert";
			this.btInsert.Size = new System.Drawing.Size(110, 24);
			this.btInsert.TabIndex = 1;
			this.btInsert.Text = "btInsert";
			this.btInsert.Click += new System.EventHandler(this.btInsert_Click);
			// 
			// SelectTextVariableDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(720, 612);
			this.Controls.Add(this.selectTextVariableCtrl);
			this.Controls.Add(this.btInsert);
			this.Name = "SelectTextVariableDlg";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
