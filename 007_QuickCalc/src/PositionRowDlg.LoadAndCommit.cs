/*
 * Loads one working position into the dialog's controls and saves or discards it from there.
 * UpdateData clears _initDone and sets control visibility from catalog mode and the app settings.
 * It then fills the drop-downs from the project row, binds the text boxes to the position, sets
 * _initDone again and recalculates. AddSelectionChanged writes addition choices back only while
 * _initDone is true. OK runs CommitPosition, which syncs price sets with the database before
 * saving the position. Cancel reloads the position and its price sets from the database, and a
 * position without a name or unit is offered for removal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace QuickCalc
{
	public partial class PositionRowDlg : RadForm
	{
		#region Methods

		/// <summary>
		/// Rebuilds every control from _workPos and _prjRow and can run many times on one dialog,
		/// for example after OK or Cancel while keep-on-top is checked. _initDone stays false until
		/// all selections are set, so their change events do not write loading values back into the
		/// position.
		/// </summary>
		private void UpdateData(bool reReadPositions = false)
		{
			_initDone = false;

			btCopyPriceAttributes.Enabled = true;
			// Paste is only possible once a source position for copying price attributes has been
			// stored.
			btPastePriceAttributes.Enabled = sourcePositionForCopyPriceAttributes != null;

			// The chained assignment gives every price-set control the same visibility, which is
			// on only when the price-group setting is enabled.
			cbPositionEditMode.Visible =
				lPricesetBoundTo.Visible =
				lPricesetBoundToValue.Visible =
				lPriceGroupBoundWanted.Visible =
				btAddPriceSet.Visible =
				btDeletePriceSet.Visible =
				ddActivePriceSet.Visible =
				Properties.QuickCalcSettings.Default.App_UsePriceGroups;

			ddActivePriceSet.Enabled =
				btDeletePriceSet.Enabled =
				btAddPriceSet.Enabled =
				true;
			cbPositionEditMode.Checked = _CurData.PositionEditMode;
			// Edit mode can only be switched when the dialog was opened by the main form; for
			// other senders it just shows the stored state.
			cbPositionEditMode.Enabled = _Sender is QuickCalcMainForm;

			if (reReadPositions)
			{
				var nix = _workPos;
			}

			// With no working position, only the controls set above are updated and everything
			// below is skipped.
			if (_workPos == null) return;

			try
			{
				// Catalog mode colours the stripe with the root theme colour and hides all
				// eighteen root toggle buttons; project mode uses the project colour and shows
				// them. Both branches uncheck every button. Any exception here is ignored, so a
				// failure at the stripe's child element still lets the fields below load.
				if (_catMode)
				{
					// change color of coloring stripe
					(ssPositionColorStrip.StatusBarElement).Children[1].BackColor = Globals.TheInstance.RootThemeColor;
					((Telerik.WinControls.Primitives.FillPrimitive)(ssPositionColorStrip.StatusBarElement).Children[1]).GradientStyle =
						Telerik.WinControls.GradientStyles.Solid;
					btAdd1Root.Visible = false;
					btAdd2Root.Visible = false;
					btAdd3Root.Visible = false;
					btAdd4Root.Visible = false;
					btAdd5Root.Visible = false;
					btAdd6Root.Visible = false;
					btAddOtherRoot.Visible = false;
					btAddWagesRoot.Visible = false;
					btAddHoursRoot.Visible = false;
					btPrice1Root.Visible = false;
					btPrice2Root.Visible = false;
					btPrice3Root.Visible = false;
					btPrice4Root.Visible = false;
					btPrice5Root.Visible = false;
					btPrice6Root.Visible = false;
					btPriceOtherRoot.Visible = false;
					btPriceWagesRoot.Visible = false;
					btHoursRoot.Visible = false;

					btAdd1Root.IsChecked = false;
					btAdd2Root.IsChecked = false;
					btAdd3Root.IsChecked = false;
					btAdd4Root.IsChecked = false;
					btAdd5Root.IsChecked = false;
					btAdd6Root.IsChecked = false;
					btAddOtherRoot.IsChecked = false;
					btAddWagesRoot.IsChecked = false;
					btAddHoursRoot.IsChecked = false;
					btPrice1Root.IsChecked = false;
					btPrice2Root.IsChecked = false;
					btPrice3Root.IsChecked = false;
					btPrice4Root.IsChecked = false;
					btPrice5Root.IsChecked = false;
					btPrice6Root.IsChecked = false;
					btPriceOtherRoot.IsChecked = false;
					btPriceWagesRoot.IsChecked = false;
					btHoursRoot.IsChecked = false;
				}
				else
				{
					// change color of coloring stripe
					(ssPositionColorStrip.StatusBarElement).Children[1].BackColor = Globals.TheInstance.ProjectThemeColor;
					((Telerik.WinControls.Primitives.FillPrimitive)(ssPositionColorStrip.StatusBarElement).Children[1]).GradientStyle =
						Telerik.WinControls.GradientStyles.Solid;
					btAdd1Root.Visible = true;
					btAdd2Root.Visible = true;
					btAdd3Root.Visible = true;
					btAdd4Root.Visible = true;
					btAdd5Root.Visible = true;
					btAdd6Root.Visible = true;
					btAddOtherRoot.Visible = true;
					btAddWagesRoot.Visible = true;
					btAddHoursRoot.Visible = true;
					btPrice1Root.Visible = true;
					btPrice2Root.Visible = true;
					btPrice3Root.Visible = true;
					btPrice4Root.Visible = true;
					btPrice5Root.Visible = true;
					btPrice6Root.Visible = true;
					btPriceOtherRoot.Visible = true;
					btPriceWagesRoot.Visible = true;
					btHoursRoot.Visible = true;

					btAdd1Root.IsChecked = false;
					btAdd2Root.IsChecked = false;
					btAdd3Root.IsChecked = false;
					btAdd4Root.IsChecked = false;
					btAdd5Root.IsChecked = false;
					btAdd6Root.IsChecked = false;
					btAddOtherRoot.IsChecked = false;
					btAddWagesRoot.IsChecked = false;
					btAddHoursRoot.IsChecked = false;
					btPrice1Root.IsChecked = false;
					btPrice2Root.IsChecked = false;
					btPrice3Root.IsChecked = false;
					btPrice4Root.IsChecked = false;
					btPrice5Root.IsChecked = false;
					btPrice6Root.IsChecked = false;
					btPriceOtherRoot.IsChecked = false;
					btPriceWagesRoot.IsChecked = false;
					btHoursRoot.IsChecked = false;
				}
			}
			catch
			{
				// ignored
			}
			// The title reads as the position title, number, group name and the name in brackets,
			// joined by dashes.
			Text = Properties.Resources.Title_Position + " - " + _workPos.PositionNumber + " - " + _workPos.LBGroupName + "  -  (" + _workPos.Name + ")";



			// The data source is cleared first so the list is rebuilt from the project's current
			// units, sorted by UnitString and selected by UnitID. A position without a unit shows
			// empty text.
			ddUnit.DataSource = null;
			ddUnit.DataSource = _prjRow.Units.OrderBy((u) => u.UnitString);
			ddUnit.DisplayMember = "UnitString";
			ddUnit.ValueMember = "UnitID";
			if (_workPos.UnitRow != null)
			{
				ddUnit.SelectedValue = _workPos.UnitRow.UnitID;
			}
			else
			{
				ddUnit.Text = "";
			}
			// Each binding is cleared before it is added, because UpdateData runs again on the
			// same controls and WinForms rejects a second binding to the same control property.
			tbName.DataBindings.Clear();
			tbName.DataBindings.Add("Text", _workPos, "Name");
			tbName.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
			tbLongText.DataBindings.Clear();
			tbLongText.DataBindings.Add("Text", _workPos, "Description");
			tbLongText.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
			tbAdditionalText.DataBindings.Clear();
			tbAdditionalText.DataBindings.Add("Text", _workPos, "AdditionalText");
			tbAdditionalText.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

			tbFromCompany.DataBindings.Clear();
			tbFromCompany.DataBindings.Add("Text", _workPos, "FromCompany");
			tbFromCompany.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
			tbFromBuilding.DataBindings.Clear();
			// The building text box is bound to the position's Note property.
			tbFromBuilding.DataBindings.Add("Text", _workPos, "Note");
			tbFromBuilding.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
			dtDate.DataBindings.Clear();
			dtDate.DataBindings.Add("Value", _workPos, "BaseDate");
			dtDate.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

			// Building steps are listed in ID order and shown by their LongText.
			ddBuildingStep.DataSource = null;
			ddBuildingStep.DataSource = _prjRow.BuildingSteps.OrderBy((s) => s.BuildingStepID);
			ddBuildingStep.DisplayMember = "LongText";
			ddBuildingStep.ValueMember = "BuildingStepID";
			if (_workPos.BuildingStepRow != null)
			{
				ddBuildingStep.SelectedValue = _workPos.BuildingStepRow.BuildingStepID;
			}
			else
			{
				ddBuildingStep.Text = "";
			}

			// The classification list holds only leaf classifications. The position's own
			// classification is set as text, as Tag and as selected value; with none, all three
			// are cleared.
			ddClassification.DataSource = null;
			FillClassDropDown();
			if (_workPos.ClassificationRow != null)
			{
				ddClassification.Text = _workPos.ClassificationRow.ToString();
				ddClassification.Tag = _workPos.ClassificationRow;
				ddClassification.SelectedValue = _workPos.ClassificationRow;
			}
			else
			{
				ddClassification.Text = "";
				ddClassification.Tag = null;
				ddClassification.SelectedValue = null;
			}

			// The product group is selected by the group object itself. DropDownList style allows
			// only listed groups, and a missing group shows empty text.
			ddProductGroup.DataSource = null;
			ddProductGroup.DataSource = _prjRow.ProductGroups.OrderBy((p) => p.ShortName);
			ddProductGroup.DropDownStyle = RadDropDownStyle.DropDownList;
			ddProductGroup.SelectedValue = _workPos.ProductGroup;
			if (_workPos.ProductGroup == null)
			{
				ddProductGroup.Text = "";
			}

			// These override the earlier true values, so choosing, adding and deleting price sets
			// is possible only in position edit mode.
			ddActivePriceSet.Enabled = _CurData.PositionEditMode;
			btDeletePriceSet.Enabled = _CurData.PositionEditMode;
			btAddPriceSet.Enabled = _CurData.PositionEditMode;
			ddActivePriceSet.Items.Clear();
			lPricesetBoundToValue.Text = _prjRow.UseProductGroups ? Properties.Resources.Title_ProductGroup : Properties.Resources.Title_LBGroups;
			// The first entry is the default with a null value, followed by one entry per price
			// set sorted by price-group name. For example, sets for groups "B" and "A" give
			// Default, A, B. If the current price set is not found, SelectedValue stays null and
			// index 0 picks Default.
			var addPosSet = new RadListDataItem(Properties.Resources.Title_Default);
			addPosSet.Value = null;
			ddActivePriceSet.Items.Add(addPosSet);
			foreach (PriceSet pSet in _workPos.PositionsPrices.OrderBy((p) => p.PriceGroup.Name))
			{
				addPosSet = new RadListDataItem(pSet.PriceGroup.Name);
				addPosSet.Value = pSet;
				ddActivePriceSet.Items.Add(addPosSet);
			}
			ddActivePriceSet.SelectedValue = _workPos.CurrentPriceSet;
			if (ddActivePriceSet.SelectedValue == null)
				ddActivePriceSet.SelectedIndex = 0;
			lPriceGroupBoundWanted.Text = _workPos.WantedPriceGroup.ToString();

			// Each price field pairs its value with its factor string. Each addition drop-down
			// gets its own ToList snapshot of the project's additions and selects by AdditionID,
			// or by null when the position has no addition for that field.
			tbCalcHours.Value = _workPos.WageAvarage;
			tbCalcHours.CalcString = _workPos.WageAvarageFactorString;
			tbCalcHours.CalcUnit = "";
			ddAddHours.DataSource = null;
			ddAddHours.DataSource = _prjRow.Additions.ToList();
			ddAddHours.DisplayMember = "Description";
			ddAddHours.ValueMember = "AdditionID";
			if (_workPos.AddWageAvarageRow != null)
			{
				ddAddHours.SelectedValue = _workPos.AddWageAvarageRow.AdditionID;
			}
			else
			{
				ddAddHours.SelectedValue = null;
			}
			tbWages.Value = _workPos.PriceWages;
			tbWages.CalcString = _workPos.PriceWagesFactorString;
			tbWages.CalcUnit = "";
			ddAddWages.DataSource = null;
			ddAddWages.DataSource = _prjRow.Additions.ToList();
			ddAddWages.DisplayMember = "Description";
			ddAddWages.ValueMember = "AdditionID";
			if (_workPos.AddWagesRow != null)
			{
				ddAddWages.SelectedValue = _workPos.AddWagesRow.AdditionID;
			}
			else
			{
				ddAddWages.SelectedValue = null;
			}
			tbOther.Value = _workPos.PriceOther;
			tbOther.CalcString = _workPos.PriceOtherFactorString;
			tbOther.CalcUnit = "";
			ddAddOther.DataSource = null;
			ddAddOther.DataSource = _prjRow.Additions.ToList();
			ddAddOther.DisplayMember = "Description";
			ddAddOther.ValueMember = "AdditionID";
			if (_workPos.AddOtherRow != null)
			{
				ddAddOther.SelectedValue = _workPos.AddOtherRow.AdditionID;
			}
			else
			{
				ddAddOther.SelectedValue = null;
			}

			tbPrice1.Value = _workPos.Price1;
			tbPrice1.CalcString = _workPos.Price1FactorString;
			tbPrice1.CalcUnit = "";
			ddAdd1.DataSource = null;
			ddAdd1.DataSource = _prjRow.Additions.ToList();
			ddAdd1.DisplayMember = "Description";
			ddAdd1.ValueMember = "AdditionID";
			if (_workPos.Add1Row != null)
			{
				ddAdd1.SelectedValue = _workPos.Add1Row.AdditionID;
			}
			else
			{
				ddAdd1.SelectedValue = null;
			}
			tbPrice2.Value = _workPos.Price2;
			tbPrice2.CalcString = _workPos.Price2FactorString;
			tbPrice2.CalcUnit = "";
			ddAdd2.DataSource = null;
			ddAdd2.DataSource = _prjRow.Additions.ToList();
			ddAdd2.DisplayMember = "Description";
			ddAdd2.ValueMember = "AdditionID";
			if (_workPos.Add2Row != null)
			{
				ddAdd2.SelectedValue = _workPos.Add2Row.AdditionID;
			}
			else
			{
				ddAdd2.SelectedValue = null;
			}
			tbPrice3.Value = _workPos.Price3;
			tbPrice3.CalcString = _workPos.Price3FactorString;
			tbPrice3.CalcUnit = "";
			ddAdd3.DataSource = null;
			ddAdd3.DataSource = _prjRow.Additions.ToList();
			ddAdd3.DisplayMember = "Description";
			ddAdd3.ValueMember = "AdditionID";
			if (_workPos.Add3Row != null)
			{
				ddAdd3.SelectedValue = _workPos.Add3Row.AdditionID;
			}
			else
			{
				ddAdd3.SelectedValue = null;
			}
			tbPrice4.Value = _workPos.Price4;
			tbPrice4.CalcString = _workPos.Price4FactorString;
			tbPrice4.CalcUnit = "";
			ddAdd4.DataSource = null;
			ddAdd4.DataSource = _prjRow.Additions.ToList();
			ddAdd4.DisplayMember = "Description";
			ddAdd4.ValueMember = "AdditionID";
			if (_workPos.Add4Row != null)
			{
				ddAdd4.SelectedValue = _workPos.Add4Row.AdditionID;
			}
			else
			{
				ddAdd4.SelectedValue = null;
			}
			tbPrice5.Value = _workPos.Price5;
			tbPrice5.CalcString = _workPos.Price5FactorString;
			tbPrice5.CalcUnit = "";
			ddAdd5.DataSource = null;
			ddAdd5.DataSource = _prjRow.Additions.ToList();
			ddAdd5.DisplayMember = "Description";
			ddAdd5.ValueMember = "AdditionID";
			if (_workPos.Add5Row != null)
			{
				ddAdd5.SelectedValue = _workPos.Add5Row.AdditionID;
			}
			else
			{
				ddAdd5.SelectedValue = null;
			}
			tbPrice6.Value = _workPos.Price6;
			tbPrice6.CalcString = _workPos.Price6FactorString;
			tbPrice6.CalcUnit = "";
			ddAdd6.DataSource = null;
			ddAdd6.DataSource = _prjRow.Additions.ToList();
			ddAdd6.DisplayMember = "Description";
			ddAdd6.ValueMember = "AdditionID";
			if (_workPos.Add6Row != null)
			{
				ddAdd6.SelectedValue = _workPos.Add6Row.AdditionID;
			}
			else
			{
				ddAdd6.SelectedValue = null;
			}
			// N2 formats with two decimals in the current culture, so 1234.5 becomes "1,234.50"
			// under en-US.
			tbML.Text = _prjRow.BML.ToString("N2");

			tbOtherText.DataBindings.Clear();
			tbOtherText.DataBindings.Add("Text", _workPos, "OtherText");
			tbWagesText.DataBindings.Clear();
			tbWagesText.DataBindings.Add("Text", _workPos, "WagesText");
			tbPrice1Text.DataBindings.Clear();
			tbPrice1Text.DataBindings.Add("Text", _workPos, "Text1");
			tbPrice2Text.DataBindings.Clear();
			tbPrice2Text.DataBindings.Add("Text", _workPos, "Text2");
			tbPrice3Text.DataBindings.Clear();
			tbPrice3Text.DataBindings.Add("Text", _workPos, "Text3");
			tbPrice4Text.DataBindings.Clear();
			tbPrice4Text.DataBindings.Add("Text", _workPos, "Text4");
			tbPrice5Text.DataBindings.Clear();
			tbPrice5Text.DataBindings.Add("Text", _workPos, "Text5");
			tbPrice6Text.DataBindings.Clear();
			tbPrice6Text.DataBindings.Add("Text", _workPos, "Text6");

			tbCalcUnitPrice.Visible = true;

			// _initDone is set before the recalculation so user changes from here on reach the
			// position. The name handler then runs once directly with null sender and arguments,
			// so it must not depend on either.
			_initDone = true;
			RecalcValues();
			tbName_TextChanged(null, null);
		}

		/// <summary>
		/// A classification counts as a leaf when no other classification names it as Parent. Each
		/// item is checked against the whole list, so the cost grows with the square of the count.
		/// Sorting by SortString length and then by text puts "2" before "10": the keys "10", "2"
		/// and "1.1" come out as "2", "10", "1.1". DropDown style with SuggestAppend lets the user
		/// type and complete an entry.
		/// </summary>
		private void FillClassDropDown()
		{
			var classNodes = new List<PositionClassification>();

			foreach (PositionClassification posClass in _prjRow.PositionClassifications)
			{
				if (_prjRow.PositionClassifications.Count((p) => p.Parent == posClass) == 0)
				{
					classNodes.Add(posClass);
				}
			}
			this.ddClassification.DataSource =
				classNodes.OrderBy((c) => c.SortString.Length).ThenBy((c) => c.SortString);
			this.ddClassification.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.ddClassification.DropDownStyle = RadDropDownStyle.DropDown;
		}

		/// <summary>
		/// Builds one tree node per classification, with the classification in Tag. Its children
		/// are added recursively in the same length-then-text order before the node is attached to
		/// parentNode.
		/// </summary>
		private void AddClassTreeNode(PositionClassification pClass, RadTreeNodeCollection parentNode)
		{
			var sNode = new RadTreeNode(pClass.ToString(), true);
			sNode.Tag = pClass;

			sNode.Nodes.Clear();
			foreach (
				PositionClassification child in
					_prjRow.PositionClassifications.Where((c) => c.Parent == pClass)
						.OrderBy((c) => c.SortString.Length)
						.ThenBy((c) => c.SortString))
			{
				AddClassTreeNode(child, sNode.Nodes);
			}
			parentNode.Add(sNode);
		}

		/// <summary>
		/// Any property change on the watched position triggers a full recalculation.
		/// </summary>
		private void _elePos_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			RecalcValues();
		}

		/// <summary>
		/// The position is saved first. With keep-on-top the dialog stays open and reloads;
		/// otherwise a modal dialog closes, a modeless one hides, and the result is set to OK.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
			CommitPosition();
			UserClickedOK = true;
			if (cbKeepTopMost.Checked)
			{
				UpdateData(true);
			}
			else
			{
				if (Modal)
				{
					Close();
				}
				else
				{
					Hide();
				}
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Saves the position, which holds every choice since it was made, with its price sets;
		/// price sets deleted in the dialog leave the database too.
		/// </summary>
		private void CommitPosition()
		{
			if (_workPos == null) return;

			// Cached values are refreshed before anything is written, so the saved rows carry
			// current derived values.
			_workPos.RefreshCachedValues();

			List<PriceSet> deletedSets;
			// A separate context only reads the stored price sets of this position. The ID and
			// kept-ID list are copied into locals so the query uses plain values. For example, if
			// the database holds A, B and C and the position keeps A and C, B is deleted and A and
			// C are updated. The context is disposed before any write.
			using (QCData db = _CurData.GetNewEditContext(true, false))
			{
				Guid posID = _workPos.PositionID;
				List<Guid> keptIDs = _workPos.PositionsPrices.Select(p => p.PriceSetID).ToList();
				deletedSets = db.PriceSets.Where(p => p.Position_PositionID == posID && !keptIDs.Contains(p.PriceSetID)).ToList();
			}
			if (deletedSets.Count > 0)
				_CurData.RemoveEntitiesFromDb(deletedSets);
			if (_workPos.PositionsPrices.Count > 0)
				_CurData.UpdateEntitiesInDb(_workPos.PositionsPrices.ToList());
			// Cleared before the save, whose data-changed event lets the main window switch this
			// dialog to its current position again.
			IsChanged = false;
			_CurData.UpdateEntityInDb(_workPos, _prjRow);
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			// Unsaved edits are discarded by reloading the position and each of its price sets
			// from the database.
			if (IsChanged)
			{
				_CurData.RefreshEntityFromDb(_workPos, null, false);

				foreach (PriceSet pSet in _workPos.PositionsPrices)
				{
					_CurData.RefreshEntityFromDb(pSet, null, false);
				}
			}
			IsChanged = false;
			// A position still lacking a name or unit can be removed from the project's Positions
			// collection; no database call is made here. Answering No returns and keeps the dialog
			// open, with IsChanged already cleared.
			if (_workPos.Name == null || _workPos.UnitRow == null)
			{
				if (
					RadMessageBox.Show(
						this, string.Format(Properties.Resources.Text_ReallyDelete, _workPos.PositionNumber),
						Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question) == DialogResult.Yes)
				{
					_prjRow.Positions.Remove(_workPos);
				}
				else
				{
					return;
				}
			}

			// The Cancel result is set, and the dialog either reloads because keep-on-top is
			// checked or hides.
			DialogResult = DialogResult.Cancel;
			UserClickedOK = false;
			if (cbKeepTopMost.Checked)
			{
				UpdateData(true);
			}
			else
			{
				Hide();
			}
		}

		private void AddSelectionChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			// Written into the position when chosen, so that a reload of the dialog keeps the
			// choice; selections made while loading are the position's own.
			if (_initDone)
			{
				// All nine additions are written on any one selection change. When a drop-down has
				// no selection, the cast yields null and that addition is cleared. RecalcValues
				// below runs even while loading.
				_workPos.SetAddWageAverage(ddAddHours.SelectedItem?.DataBoundItem as Addition);
				_workPos.SetAddWages(ddAddWages.SelectedItem?.DataBoundItem as Addition);
				_workPos.SetAddOther(ddAddOther.SelectedItem?.DataBoundItem as Addition);
				_workPos.SetAdd1(ddAdd1.SelectedItem?.DataBoundItem as Addition);
				_workPos.SetAdd2(ddAdd2.SelectedItem?.DataBoundItem as Addition);
				_workPos.SetAdd3(ddAdd3.SelectedItem?.DataBoundItem as Addition);
				_workPos.SetAdd4(ddAdd4.SelectedItem?.DataBoundItem as Addition);
				_workPos.SetAdd5(ddAdd5.SelectedItem?.DataBoundItem as Addition);
				_workPos.SetAdd6(ddAdd6.SelectedItem?.DataBoundItem as Addition);
			}
			RecalcValues();
		}

		#endregion Methods
	}
}
