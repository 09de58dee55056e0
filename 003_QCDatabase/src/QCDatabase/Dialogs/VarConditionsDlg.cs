/*
 * Shows a dialog with two pages: one edits conditions on a parent item, the other manages
 * variables. Double-clicking a variable adds a condition for it and switches back to the
 * conditions page. The window position is tracked by a WindowRestorer, which is created on Load
 * and saved to settings on closing. The status strip is coloured by project type.
 */
namespace QCDatabase.Dialogs
{
	using QCDatabase.Entities;
	using QuickCalc;
	using QuickCalc.Properties;
	using System;
	using System.Windows.Forms;
	
	public partial class VarConditionsDlg : Telerik.WinControls.UI.RadForm
	{
		#region Private Data Members
		/// <summary>
		/// Used for all forms to restoring normal size and optionally maximize it
		/// </summary>
		private WindowRestorer VarConditionsDlgRestorer;
		private QCCurrentData _CurData;
		#endregion
		#region Constructor
		public VarConditionsDlg(QCDbItem parentItem, QCCurrentData curData)
		{
			InitializeComponent();

			// Hook up WindowRestore if provided (some forms are modeless)
			//
			this.Load += VarConditionsDlg_Load;
			this.FormClosing += VarConditionsDlg_FormClosing;
			this.Move += VarConditionsDlg_Move;
			this.Resize += VarConditionsDlg_Resize;

			this.LoadToolTips(false);

			// Collect controls, etc
			// Generic element
			varCondCtrl.ParentItem = parentItem;

			_CurData = curData;
			varCtrl.CurrentData = _CurData;

			varCtrl.OnVarDoubleClick += VarCtrl_OnVarDoubleClick;

			// The title and the variable control's parent item are set only when the parent item
			// is an ElementHasPosition.
			ElementHasPosition phPosition = (parentItem as ElementHasPosition);

			if (phPosition != null)
			{
				varCtrl.ParentItem = phPosition.Element;
				this.Text = " " + phPosition.Position.Name + " - " + phPosition.Element.Name;
			}

			(((Telerik.WinControls.Primitives.FillPrimitive)ssColorStrip.StatusBarElement.Children[1])).BackColor = varCtrl.ParentProject.ProjectType == ProjectTypes.Catalogue ? Globals.TheInstance.RootThemeColor : Globals.TheInstance.ProjectThemeColor;
			((Telerik.WinControls.Primitives.FillPrimitive)ssColorStrip.StatusBarElement.Children[1]).GradientStyle =
				Telerik.WinControls.GradientStyles.Solid;
		}

		private void VarCtrl_OnVarDoubleClick(object source, VarEventArgs e)
		{
			varCondCtrl.AddCondition(e.Variable);
			pageContainer.SelectedPage = pageConditions;
		}

		private void VarConditionsDlg_Load(object sender, EventArgs e)
		{
			// The restorer is created on Load, so Move and Resize events raised before this point
			// are skipped by their null checks.
			VarConditionsDlgRestorer = new WindowRestorer(this, QuickCalc.Properties.QuickCalcSettings.Default.VarConditionsDialogPosition, FormWindowState.Normal);
		}

		private void VarConditionsDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saves the tracked position so that the next dialog opens in the same place.
			QuickCalc.Properties.QuickCalcSettings.Default.VarConditionsDialogPosition = VarConditionsDlgRestorer.WindowPosition;
		}

		private void VarConditionsDlg_Move(object sender, EventArgs e)
		{
			if (VarConditionsDlgRestorer != null)
			{
				VarConditionsDlgRestorer.TrackWindow();
			}
		}
		private void VarConditionsDlg_Resize(object sender, EventArgs e)
		{
			if (VarConditionsDlgRestorer != null)
			{
				VarConditionsDlgRestorer.TrackWindow();
			}
		}

		#endregion
		private void btClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
