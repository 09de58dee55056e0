/*
 * Works out the price breakdown of one position in this dialog and keeps the entity _workPos in
 * step with the edit controls. Each price field's PropertyChanged handler copies the control's
 * value and formula string into _workPos, stamps the date, sets IsChanged and calls RecalcValues.
 * RecalcValues reads from both the controls and _workPos to fill the sum fields. The percentage
 * buttons change a stored formula through FactorChangePercentDlg, evaluate it again with RpnCalc
 * against the project variables and call UpdateData(false). The remaining handlers manage the
 * window position, the top-most state, name validation, root-mode locking and the source for
 * copying price attributes.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using QCDatabase.Entities;


namespace QuickCalc
{
    using Properties;

    public partial class PositionRowDlg : RadForm
    {
        /// <summary>
        /// Rebuilds every sum and addition display from the current inputs. Three running totals
        /// split the cost lines, each taken after its addition multiplicator: gesProj gets all
        /// lines, gesWage gets hours, wages and prices 1 and 2, and gesOther gets other costs and
        /// prices 3 to 6. gesTotal instead adds the hours line before its addition plus the raw
        /// prices stored in _workPos, so it holds no additions. The method ends by writing gesTotal
        /// back into tbCalcUnitPrice.
        /// </summary>
        void RecalcValues()
        {
            // Change events raised before _initDone is set do nothing here, so the displays keep
            // whatever they held until then.
            if (!_initDone) { return; }
            double gesProj = 0, gesWage = 0, gesOther = 0, gesTotal = 0;
            double val = 0;

            // ***************** Primary *****************

            val = tbCalcHours.Value * _prjRow.BML;
            // gesTotal takes the hours line before the addition is applied. With 2 hours and BML
            // 40, gesTotal gets 80 even when an hours addition with multiplicator 1.1 raises the
            // project line to 88.
            gesTotal += val; // unit price
            lResultAgvWage.Text = val.ToString("N2");        // Avarage wage = hours * multiplicator
            // The multiplicator is applied only when an addition is selected; with no selection
            // the line stays at its plain value.
            if (ddAddHours.SelectedItem != null) { val *= ((Addition)(ddAddHours.SelectedItem.DataBoundItem)).ValueMultiplicator; } // addition to cost and output project

            gesProj += val;
            gesWage += val; // general wage
            tbSumHours.Text = val.ToString("N2");            // Total for project 

            // ***************** Wages *****************
            val = 0; // wages with addition
            // Same pattern as the hours line. For example, tbWages 100 with a multiplicator of 1.2
            // gives 120 in tbSumWages and adds 120 to gesProj and gesWage.
            if (ddAddWages.SelectedItem != null) { val = tbWages.Value * ((Addition)(ddAddWages.SelectedItem.DataBoundItem)).ValueMultiplicator; } else { val = tbWages.Value; }

            gesProj += val;
            gesWage += val; // general wage
            tbSumWages.Text = val.ToString("N2");

            // ***************** Other fixed costs *****************
            val = 0; // other costs
            if (ddAddOther.SelectedItem != null) { val = tbOther.Value * ((Addition)(ddAddOther.SelectedItem.DataBoundItem)).ValueMultiplicator; } else { val = tbOther.Value; }

            gesProj += val;
            gesOther += val; // general costs
            tbSumOther.Text = val.ToString("N2");

            // ***************** Add Prices *****************
            val = 0; // addition sum
            // 1
            if (ddAdd1.SelectedItem != null) { val = tbPrice1.Value * ((Addition)(ddAdd1.SelectedItem.DataBoundItem)).ValueMultiplicator; } else { val = tbPrice1.Value; }
            // Prices 1 and 2 are counted as wage costs, like hours and wages.
            gesProj += val;
            gesWage += val;
            tbSum1.Text = val.ToString("N2");

            // 2
            val = 0;
            if (ddAdd2.SelectedItem != null) { val = tbPrice2.Value * ((Addition)(ddAdd2.SelectedItem.DataBoundItem)).ValueMultiplicator; } else { val = tbPrice2.Value; }
            gesProj += val;
            gesWage += val;
            tbSum2.Text = val.ToString("N2");

            // 3
            val = 0;
            if (ddAdd3.SelectedItem != null) { val = tbPrice3.Value * ((Addition)(ddAdd3.SelectedItem.DataBoundItem)).ValueMultiplicator; } else { val = tbPrice3.Value; }
            // Prices 3 to 6 are counted as other costs, like tbOther.
            gesProj += val;
            gesOther += val;
            tbSum3.Text = val.ToString("N2");

            // 4
            val = 0;
            if (ddAdd4.SelectedItem != null) { val = tbPrice4.Value * ((Addition)(ddAdd4.SelectedItem.DataBoundItem)).ValueMultiplicator; } else { val = tbPrice4.Value; }
            gesProj += val;
            gesOther += val;
            tbSum4.Text = val.ToString("N2");

            // 5
            val = 0;
            if (ddAdd5.SelectedItem != null) { val = tbPrice5.Value * ((Addition)(ddAdd5.SelectedItem.DataBoundItem)).ValueMultiplicator; } else { val = tbPrice5.Value; }
            gesProj += val;
            gesOther += val;
            tbSum5.Text = val.ToString("N2");

            // 6
            val = 0;
            if (ddAdd6.SelectedItem != null) { val = tbPrice6.Value * ((Addition)(ddAdd6.SelectedItem.DataBoundItem)).ValueMultiplicator; } else { val = tbPrice6.Value; }
            gesProj += val;
            gesOther += val;
            tbSum6.Text = val.ToString("N2");

            // Sum
            gesTotal += _workPos.PriceWages;
            gesTotal += _workPos.PriceOther;
            gesTotal += _workPos.Price1;
            gesTotal += _workPos.Price2;
            gesTotal += _workPos.Price3;
            gesTotal += _workPos.Price4;
            gesTotal += _workPos.Price5;
            gesTotal += _workPos.Price6;

            tbSumTotal.Text = gesTotal.ToString("N2");
            // Writes the total without additions back into the unit price input, so that field
            // follows the breakdown after each recalculation.
            tbCalcUnitPrice.Value = gesTotal;  // => Eingabe vom Einheitspreis aktualisieren
            tbSumProject.Text = gesProj.ToString("N2");
            lSumWagesPrice.Text = gesWage.ToString("N2");
            lSumOtherPrice.Text = gesOther.ToString("N2");
            // These two labels show totals held by _workPos itself; nothing computed in this
            // method feeds them.
            lSumWagesCosts.Text = _workPos.PriceWagesTotal.ToString("N2");
            lSumOtherCosts.Text = _workPos.PriceOtherTotal.ToString("N2");

            // Zuschlagswerte separat anzeigen
            tbAddHoursValue.Text = "0";
            // Each addition box is first reset to "0". It shows the selected addition's Value with
            // one decimal only when an item is selected and the drop-down text is not empty, so a
            // blanked drop-down shows 0 even while SelectedItem is set. The number shown is Value,
            // while the sums above use ValueMultiplicator.
            if (ddAddHours.SelectedItem != null && ddAddHours.Text != "")
            {
                tbAddHoursValue.Text = ((Addition)(ddAddHours.SelectedItem.DataBoundItem)).Value.ToString("N1");
            }
            tbAddWagesValue.Text = "0";
            if (ddAddWages.SelectedItem != null && ddAddWages.Text != "")
            {
                tbAddWagesValue.Text = ((Addition)(ddAddWages.SelectedItem.DataBoundItem)).Value.ToString("N1");
            }
            tbAddOtherValue.Text = "0";
            if (ddAddOther.SelectedItem != null && ddAddOther.Text != "")
            {
                tbAddOtherValue.Text = ((Addition)(ddAddOther.SelectedItem.DataBoundItem)).Value.ToString("N1");
            }
            tbAdd1.Text = "0";
            if (ddAdd1.SelectedItem != null && ddAdd1.Text != "")
            {
                tbAdd1.Text = ((Addition)(ddAdd1.SelectedItem.DataBoundItem)).Value.ToString("N1");
            }
            tbAdd2.Text = "0";
            if (ddAdd2.SelectedItem != null && ddAdd2.Text != "")
            {
                tbAdd2.Text = ((Addition)(ddAdd2.SelectedItem.DataBoundItem)).Value.ToString("N1");
            }
            tbAdd3.Text = "0";
            if (ddAdd3.SelectedItem != null && ddAdd3.Text != "")
            {
                tbAdd3.Text = ((Addition)(ddAdd3.SelectedItem.DataBoundItem)).Value.ToString("N1");
            }
            tbAdd4.Text = "0";
            if (ddAdd4.SelectedItem != null && ddAdd4.Text != "")
            {
                tbAdd4.Text = ((Addition)(ddAdd4.SelectedItem.DataBoundItem)).Value.ToString("N1");
            }
            tbAdd5.Text = "0";
            if (ddAdd5.SelectedItem != null && ddAdd5.Text != "")
            {
                tbAdd5.Text = ((Addition)(ddAdd5.SelectedItem.DataBoundItem)).Value.ToString("N1");
            }
            tbAdd6.Text = "0";
            if (ddAdd6.SelectedItem != null && ddAdd6.Text != "")
            {
                tbAdd6.Text = ((Addition)(ddAdd6.SelectedItem.DataBoundItem)).Value.ToString("N1");
            }
        }

        private void btEditAdditions_Click(object sender, EventArgs e)
        {
        }

        private void PositionDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the position last tracked by PosDlgRestorer in the settings before the window
            // goes away.
            Properties.QuickCalcSettings.Default.PositionAttributesDialogPosition = PosDlgRestorer.WindowPosition;

            // Closing is cancelled and the form is hidden instead, so this instance and its
            // controls stay alive and can be shown again with their state.
            e.Cancel = true;
            this.Hide();
        }

        private void PositionDlg_Move(object sender, EventArgs e)
        {
            // The null check lets move and resize events arrive before PosDlgRestorer is assigned
            // without throwing.
            if (PosDlgRestorer != null)
            {
                PosDlgRestorer.TrackWindow();
            }
        }
        private void PositionDlg_Resize(object sender, EventArgs e)
        {
            if (PosDlgRestorer != null)
            {
                PosDlgRestorer.TrackWindow();
            }
        }

        private void CalcFieldChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void tbWages_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            // The character count is shown on every change, and the warning colour is applied when
            // the count is strictly above the configured limit.
            lNameLength.Text = tbName.Text.Length.ToString();
            if (tbName.Text.Length > QuickCalcSettings.Default.PositionNameLenghtWarn)
            {
                lNameLength.LabelElement.ForeColor = QuickCalcSettings.Default.MainFormColorSysVariables;
            }
            else
            {
                // Removing the local ForeColor lets the label fall back to its theme colour,
                // rather than being set to a fixed normal colour.
                lNameLength.LabelElement.ResetValue(RadLabelElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }

            // OK is enabled only when both the name and the unit hold non-whitespace text; text
            // made only of blanks counts as missing.
            btOK.Enabled = !string.IsNullOrWhiteSpace(tbName.Text) && !string.IsNullOrWhiteSpace(ddUnit.Text);
            if (string.IsNullOrWhiteSpace(ddUnit.Text))
            {
                // A missing unit is highlighted with the root theme colour in _catMode and with
                // the project theme colour otherwise; the local back colour is cleared again once
                // a unit is present.
                ddUnit.DropDownListElement.TextBox.BackColor = _catMode ? Globals.TheInstance.RootThemeColor : Globals.TheInstance.ProjectThemeColor;
            }
            else
            {
                ddUnit.DropDownListElement.TextBox.ResetValue(Telerik.WinControls.VisualElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }

            if (string.IsNullOrWhiteSpace(tbName.Text))
            {
                tbName.TextBoxElement.BackColor = _catMode ? Globals.TheInstance.RootThemeColor : Globals.TheInstance.ProjectThemeColor;
            }
            else
            {
                tbName.TextBoxElement.ResetValue(Telerik.WinControls.VisualElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }

            // Only typing while the box has focus marks the dialog as changed. Text set from code
            // while the box is unfocused updates the checks above without setting IsChanged.
            if (tbName.Focused)
            {
                IsChanged = true;
            }
        }

        private void tbCalcHours_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The value and formula go into _workPos before RecalcValues runs. RecalcValues reads
            // the hours from the control, but for the other price lines it takes gesTotal from
            // _workPos.
            _workPos.WageAvarage = tbCalcHours.Value;
            _workPos.WageAvarageFactorString = tbCalcHours.CalcString;
            // Every change to a calculated field stamps dtDate with the current time.
            dtDate.Value = System.DateTime.Now;

            IsChanged = true;
            RecalcValues();
        }

        private void tbWages_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The stored PriceWages must be updated before RecalcValues, because gesTotal adds
            // _workPos.PriceWages rather than tbWages.Value.
            _workPos.PriceWages = tbWages.Value;
            _workPos.PriceWagesFactorString = tbWages.CalcString;
            dtDate.Value = System.DateTime.Now;

            IsChanged = true;
            RecalcValues();
        }

        private void tbPrice1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The same order holds for Price1 to Price6 and PriceOther: store first, then
            // recalculate, or the unit price total lags one edit behind.
            _workPos.Price1 = tbPrice1.Value;
            _workPos.Price1FactorString = tbPrice1.CalcString;
            dtDate.Value = System.DateTime.Now;

            IsChanged = true;
            RecalcValues();
        }

        private void tbPrice2_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _workPos.Price2 = tbPrice2.Value;
            _workPos.Price2FactorString = tbPrice2.CalcString;
            dtDate.Value = System.DateTime.Now;

            IsChanged = true;
            RecalcValues();
        }

        private void tbOther_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _workPos.PriceOther = tbOther.Value;
            _workPos.PriceOtherFactorString = tbOther.CalcString;
            dtDate.Value = System.DateTime.Now;

            IsChanged = true;
            RecalcValues();
        }

        private void tbPrice3_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _workPos.Price3 = tbPrice3.Value;
            _workPos.Price3FactorString = tbPrice3.CalcString;
            dtDate.Value = System.DateTime.Now;

            IsChanged = true;
            RecalcValues();
        }

        private void tbPrice4_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _workPos.Price4 = tbPrice4.Value;
            _workPos.Price4FactorString = tbPrice4.CalcString;
            dtDate.Value = System.DateTime.Now;

            IsChanged = true;
            RecalcValues();
        }

        private void tbPrice5_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _workPos.Price5 = tbPrice5.Value;
            _workPos.Price5FactorString = tbPrice5.CalcString;
            dtDate.Value = System.DateTime.Now;

            IsChanged = true;
            RecalcValues();
        }

        private void tbPrice6_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _workPos.Price6 = tbPrice6.Value;
            _workPos.Price6FactorString = tbPrice6.CalcString;
            dtDate.Value = System.DateTime.Now;

            IsChanged = true;
            RecalcValues();
        }

        private void btHoursPercentage_Click(object sender, EventArgs e)
        {
            // TopMost is switched off while the child dialog is open. Afterwards it is set from
            // cbKeepTopMost, not restored to its earlier value.
            TopMost = false;
            FactorChangePercentDlg dlg = new FactorChangePercentDlg(_workPos.WageAvarageFactorString, _prjRow, _catMode);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                IsChanged = true;
                // On OK, BaseDate is stamped with the current time; dtDate is left alone here,
                // unlike in the field change handlers.
                _workPos.BaseDate = System.DateTime.Now;

                _workPos.WageAvarageFactorString = dlg.ResultString;
                // The edited formula is evaluated with the project's variable list, and the result
                // replaces the stored value, so formula and value stay consistent in _workPos.
                _workPos.WageAvarage = RpnCalc.Evaluate(_workPos.WageAvarageFactorString, _prjRow.VariableList);
                // UpdateData(false) runs after both formula and value are stored in _workPos. On
                // Cancel nothing in _workPos changes.
                UpdateData(false);
            }
            TopMost = cbKeepTopMost.Checked;
        }

        private void btPriceWagesChange_Click(object sender, EventArgs e)
        {
            TopMost = false;
            FactorChangePercentDlg dlg = new FactorChangePercentDlg(_workPos.PriceWagesFactorString, _prjRow, _catMode);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                IsChanged = true;
                _workPos.BaseDate = System.DateTime.Now;

                _workPos.PriceWagesFactorString = dlg.ResultString;
                // Same sequence as the hours button, applied to the wage price and its formula.
                _workPos.PriceWages = RpnCalc.Evaluate(_workPos.PriceWagesFactorString, _prjRow.VariableList);
                UpdateData(false);
            }
            TopMost = cbKeepTopMost.Checked;
        }

        private void btPriceOtherPercentage_Click(object sender, EventArgs e)
        {
            TopMost = false;
            FactorChangePercentDlg dlg = new FactorChangePercentDlg(_workPos.PriceOtherFactorString, _prjRow, _catMode);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                IsChanged = true;
                _workPos.BaseDate = System.DateTime.Now;

                _workPos.PriceOtherFactorString = dlg.ResultString;
                // Same sequence for the other-costs price and its formula.
                _workPos.PriceOther = RpnCalc.Evaluate(_workPos.PriceOtherFactorString, _prjRow.VariableList);
                UpdateData(false);
            }
            TopMost = cbKeepTopMost.Checked;
        }

        private void btPrice1Percentage_Click(object sender, EventArgs e)
        {
            TopMost = false;
            FactorChangePercentDlg dlg = new FactorChangePercentDlg(_workPos.Price1FactorString, _prjRow, _catMode);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                IsChanged = true;
                _workPos.BaseDate = System.DateTime.Now;

                _workPos.Price1FactorString = dlg.ResultString;
                // Same sequence for price 1; prices 2 to 6 below repeat it with their own fields.
                _workPos.Price1 = RpnCalc.Evaluate(_workPos.Price1FactorString, _prjRow.VariableList);
                UpdateData(false);
            }
            TopMost = cbKeepTopMost.Checked;
        }

        private void btPrice2Percentage_Click(object sender, EventArgs e)
        {
            TopMost = false;
            FactorChangePercentDlg dlg = new FactorChangePercentDlg(_workPos.Price2FactorString, _prjRow, _catMode);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                IsChanged = true;
                _workPos.BaseDate = System.DateTime.Now;

                _workPos.Price2FactorString = dlg.ResultString;
                _workPos.Price2 = RpnCalc.Evaluate(_workPos.Price2FactorString, _prjRow.VariableList);
                UpdateData(false);
            }
            TopMost = cbKeepTopMost.Checked;
        }

        private void btPrice3Percentage_Click(object sender, EventArgs e)
        {
            TopMost = false;
            FactorChangePercentDlg dlg = new FactorChangePercentDlg(_workPos.Price3FactorString, _prjRow, _catMode);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                IsChanged = true;
                _workPos.BaseDate = System.DateTime.Now;

                _workPos.Price3FactorString = dlg.ResultString;
                _workPos.Price3 = RpnCalc.Evaluate(_workPos.Price3FactorString, _prjRow.VariableList);
                UpdateData(false);
            }
            TopMost = cbKeepTopMost.Checked;
        }

        private void btPrice4Percentage_Click(object sender, EventArgs e)
        {
            TopMost = false;
            FactorChangePercentDlg dlg = new FactorChangePercentDlg(_workPos.Price4FactorString, _prjRow, _catMode);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                IsChanged = true;
                _workPos.BaseDate = System.DateTime.Now;

                _workPos.Price4FactorString = dlg.ResultString;
                _workPos.Price4 = RpnCalc.Evaluate(_workPos.Price4FactorString, _prjRow.VariableList);
                UpdateData(false);
            }
            TopMost = cbKeepTopMost.Checked;
        }

        private void btPrice5Percentage_Click(object sender, EventArgs e)
        {
            TopMost = false;
            FactorChangePercentDlg dlg = new FactorChangePercentDlg(_workPos.Price5FactorString, _prjRow, _catMode);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                IsChanged = true;
                _workPos.BaseDate = System.DateTime.Now;

                _workPos.Price5FactorString = dlg.ResultString;
                _workPos.Price5 = RpnCalc.Evaluate(_workPos.Price5FactorString, _prjRow.VariableList);
                UpdateData(false);
            }
            TopMost = cbKeepTopMost.Checked;
        }

        private void btPrice6Percentage_Click(object sender, EventArgs e)
        {
            TopMost = false;
            FactorChangePercentDlg dlg = new FactorChangePercentDlg(_workPos.Price6FactorString, _prjRow, _catMode);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                IsChanged = true;
                _workPos.BaseDate = System.DateTime.Now;

                _workPos.Price6FactorString = dlg.ResultString;
                _workPos.Price6 = RpnCalc.Evaluate(_workPos.Price6FactorString, _prjRow.VariableList);
                UpdateData(false);
            }
            TopMost = cbKeepTopMost.Checked;
        }

        private void cbKeepTopMost_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // Applies the top-most state at once and saves it in the settings, so the choice is
            // kept as the dialog default.
            TopMost = cbKeepTopMost.Checked;
            QuickCalc.Properties.QuickCalcSettings.Default.PositionDialogKeepTopMost = cbKeepTopMost.Checked;
            // In top-most mode the buttons read Accept and Discard, otherwise OK and Cancel; only
            // the captions change here.
            if (cbKeepTopMost.Checked)
            {
                btOK.Text = Resources.Text_Accept;
                btCancel.Text = Resources.Text_Discard;
            }
            else
            {
                btOK.Text = Resources.Text_OKButton;
                btCancel.Text = Resources.Text_CancelButton;
            }
        }

        private void ddBuildingStep_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Written into the position when chosen, so that a reload of the dialog keeps it.
            if (_initDone)
                _workPos.SetBuildingStep(ddBuildingStep.SelectedItem?.DataBoundItem as BuildingStep);
            // As with the name box, only a change made while the drop-down has focus marks the
            // dialog as changed.
            if (ddBuildingStep.Focused)
            {
                IsChanged = true;
            }
        }

        // ********************************************************************************
        // Changing Root Mode
        private void FromRoot_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // One shared handler for all root toggles recomputes all eighteen enable states each
            // time. Every addition drop-down and price input is disabled while its matching root
            // toggle is checked, whichever toggle fired the event.
            ddAdd1.Enabled = !btAdd1Root.IsChecked;
            ddAdd2.Enabled = !btAdd2Root.IsChecked;
            ddAdd3.Enabled = !btAdd3Root.IsChecked;
            ddAdd4.Enabled = !btAdd4Root.IsChecked;
            ddAdd5.Enabled = !btAdd5Root.IsChecked;
            ddAdd6.Enabled = !btAdd6Root.IsChecked;
            ddAddOther.Enabled = !btAddOtherRoot.IsChecked;
            ddAddWages.Enabled = !btAddWagesRoot.IsChecked;
            ddAddHours.Enabled = !btAddHoursRoot.IsChecked;
            tbPrice1.Enabled = !btPrice1Root.IsChecked;
            tbPrice2.Enabled = !btPrice2Root.IsChecked;
            tbPrice3.Enabled = !btPrice3Root.IsChecked;
            tbPrice4.Enabled = !btPrice4Root.IsChecked;
            tbPrice5.Enabled = !btPrice5Root.IsChecked;
            tbPrice6.Enabled = !btPrice6Root.IsChecked;
            tbOther.Enabled = !btPriceOtherRoot.IsChecked;
            tbWages.Enabled = !btPriceWagesRoot.IsChecked;
            tbCalcHours.Enabled = !btHoursRoot.IsChecked;
        }

        /// <summary>
        /// Returns true as soon as any of the same eighteen root toggles is checked, and false only
        /// when none of them are.
        /// </summary>
        private bool IsAnyFromRootChecked()
        {
            if (btAdd1Root.IsChecked) { return true; }
            if (btAdd2Root.IsChecked) { return true; }
            if (btAdd3Root.IsChecked) { return true; }
            if (btAdd4Root.IsChecked) { return true; }
            if (btAdd5Root.IsChecked) { return true; }
            if (btAdd6Root.IsChecked) { return true; }
            if (btAddOtherRoot.IsChecked) { return true; }
            if (btAddWagesRoot.IsChecked) { return true; }
            if (btAddHoursRoot.IsChecked) { return true; }
            if (btPrice1Root.IsChecked) { return true; }
            if (btPrice2Root.IsChecked) { return true; }
            if (btPrice3Root.IsChecked) { return true; }
            if (btPrice4Root.IsChecked) { return true; }
            if (btPrice5Root.IsChecked) { return true; }
            if (btPrice6Root.IsChecked) { return true; }
            if (btPriceOtherRoot.IsChecked) { return true; }
            if (btPriceWagesRoot.IsChecked) { return true; }
            if (btHoursRoot.IsChecked) { return true; }
            return false;
        }

        private string CheckAddition(string add)
        {

            return add;
        }

        // ********************************************************************************

        private void btCopyPriceAttributes_Click(object sender, EventArgs e)
        {
            // Records the current working position as the source of a later paste of price
            // attributes.
            sourcePositionForCopyPriceAttributes = _workPos;
            // A price set is recorded only when price groups are enabled and a set is selected.
            // Otherwise it is cleared to null so that a set from an earlier copy is not reused.
            // The as cast also yields null if the selected value is not a PriceSet.
            if (QuickCalc.Properties.QuickCalcSettings.Default.App_UsePriceGroups && ddActivePriceSet.SelectedValue != null)
            {
                sourcePriceSetForCopyPriceAttributes = ddActivePriceSet.SelectedValue as PriceSet;
            }
            else sourcePriceSetForCopyPriceAttributes = null;
        }
    }
}
