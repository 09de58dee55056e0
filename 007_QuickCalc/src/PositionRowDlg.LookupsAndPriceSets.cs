/*
 * Handlers for the position row dialog that let the user pick or clear a unit, building step,
 * classification and product group, copy price attributes from another position, scale all price
 * components to reach a wanted unit price, and add, switch or delete the price sets a position
 * holds. Every handler works on the shared working position _workPos and, where a selection is
 * stored, on the owning project _prjRow. Most handlers end with UpdateData(false) after changing
 * _workPos. Most selection handlers check _initDone or the control's Focused state, so that
 * selections set by code during setup or refresh do not write back into the position or mark the
 * dialog as changed.
 */
using QCDatabase;
using QCDatabase.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Settings = QuickCalc.Properties.QuickCalcSettings;

namespace QuickCalc
{
    public partial class PositionRowDlg : RadForm
    {
        /// <summary>
        /// Copies the price attributes of sourcePositionForCopyPriceAttributes into the working
        /// position, then copies the amounts and their factor strings. When
        /// sourcePriceSetForCopyPriceAttributes is set, the amounts come from that price set.
        /// Otherwise they come from the source position's _Default values. The nine components
        /// handled are the average wage, wages, other and price slots 1 to 6.
        /// </summary>
        private void btPastePriceAttributes_Click(object sender, EventArgs e)
        {
            // Nothing has been marked for copying yet, so the click does nothing and the dialog is
            // not flagged as changed.
            if (sourcePositionForCopyPriceAttributes == null) return;

            // The add rows and labels are always taken from the source position, even when the
            // amounts below come from a price set.
            _workPos.SetAddWageAverage(sourcePositionForCopyPriceAttributes.AddWageAvarageRow);
            _workPos.WagesText = sourcePositionForCopyPriceAttributes.WagesText;
            _workPos.SetAddWages(sourcePositionForCopyPriceAttributes.AddWagesRow);

            _workPos.OtherText = sourcePositionForCopyPriceAttributes.OtherText;
            _workPos.SetAddOther(sourcePositionForCopyPriceAttributes.AddOtherRow);

            _workPos.Text1 = sourcePositionForCopyPriceAttributes.Text1;
            _workPos.SetAdd1(sourcePositionForCopyPriceAttributes.Add1Row);

            _workPos.Text2 = sourcePositionForCopyPriceAttributes.Text2;
            _workPos.SetAdd2(sourcePositionForCopyPriceAttributes.Add2Row);

            _workPos.Text3 = sourcePositionForCopyPriceAttributes.Text3;
            _workPos.SetAdd3(sourcePositionForCopyPriceAttributes.Add3Row);

            _workPos.Text4 = sourcePositionForCopyPriceAttributes.Text4;
            _workPos.SetAdd4(sourcePositionForCopyPriceAttributes.Add4Row);

            _workPos.Text5 = sourcePositionForCopyPriceAttributes.Text5;
            _workPos.SetAdd5(sourcePositionForCopyPriceAttributes.Add5Row);

            _workPos.Text6 = sourcePositionForCopyPriceAttributes.Text6;
            _workPos.SetAdd6(sourcePositionForCopyPriceAttributes.Add6Row);

            // Set before the amounts are copied, because the paste is a user action whichever
            // source branch runs.
            IsChanged = true;

            if (sourcePriceSetForCopyPriceAttributes != null)
            {
                // Preisgruppendefinition umd den Gesamtpreis auch herüberzukopieren
                _workPos.WageAvarage = sourcePriceSetForCopyPriceAttributes.WageAvarage;
                _workPos.WageAvarageFactorString = sourcePriceSetForCopyPriceAttributes.WageAvarageFactorString;

                _workPos.PriceWages = sourcePriceSetForCopyPriceAttributes.PriceWages;
                _workPos.PriceWagesFactorString = sourcePriceSetForCopyPriceAttributes.PriceWagesFactorString;

                _workPos.PriceOther = sourcePriceSetForCopyPriceAttributes.PriceOther;
                _workPos.PriceOtherFactorString = sourcePriceSetForCopyPriceAttributes.PriceOtherFactorString;

                _workPos.Price1 = sourcePriceSetForCopyPriceAttributes.Price1;
                _workPos.Price1FactorString = sourcePriceSetForCopyPriceAttributes.Price1FactorString;

                _workPos.Price2 = sourcePriceSetForCopyPriceAttributes.Price2;
                _workPos.Price2FactorString = sourcePriceSetForCopyPriceAttributes.Price2FactorString;

                _workPos.Price3 = sourcePriceSetForCopyPriceAttributes.Price3;
                _workPos.Price3FactorString = sourcePriceSetForCopyPriceAttributes.Price3FactorString;

                _workPos.Price4 = sourcePriceSetForCopyPriceAttributes.Price4;
                _workPos.Price4FactorString = sourcePriceSetForCopyPriceAttributes.Price4FactorString;

                _workPos.Price5 = sourcePriceSetForCopyPriceAttributes.Price5;
                _workPos.Price5FactorString = sourcePriceSetForCopyPriceAttributes.Price5FactorString;

                _workPos.Price6 = sourcePriceSetForCopyPriceAttributes.Price6;
                _workPos.Price6FactorString = sourcePriceSetForCopyPriceAttributes.Price6FactorString;
            }
            else
            {
                // Positionsdefinition umd den Gesamtpreis auch herüberzukopieren
                _workPos.WageAvarage = sourcePositionForCopyPriceAttributes.WageAvarage_Default;
                _workPos.WageAvarageFactorString = sourcePositionForCopyPriceAttributes.WageAvarageFactorString_Default;

                _workPos.PriceWages = sourcePositionForCopyPriceAttributes.PriceWages_Default;
                _workPos.PriceWagesFactorString = sourcePositionForCopyPriceAttributes.PriceWagesFactorString_Default;

                _workPos.PriceOther = sourcePositionForCopyPriceAttributes.PriceOther_Default;
                _workPos.PriceOtherFactorString = sourcePositionForCopyPriceAttributes.PriceOtherFactorString_Default;

                _workPos.Price1 = sourcePositionForCopyPriceAttributes.Price1_Default;
                _workPos.Price1FactorString = sourcePositionForCopyPriceAttributes.Price1FactorString_Default;

                _workPos.Price2 = sourcePositionForCopyPriceAttributes.Price2_Default;
                _workPos.Price2FactorString = sourcePositionForCopyPriceAttributes.Price2FactorString_Default;

                _workPos.Price3 = sourcePositionForCopyPriceAttributes.Price3_Default;
                _workPos.Price3FactorString = sourcePositionForCopyPriceAttributes.Price3FactorString_Default;

                _workPos.Price4 = sourcePositionForCopyPriceAttributes.Price4_Default;
                _workPos.Price4FactorString = sourcePositionForCopyPriceAttributes.Price4FactorString_Default;

                _workPos.Price5 = sourcePositionForCopyPriceAttributes.Price5_Default;
                _workPos.Price5FactorString = sourcePositionForCopyPriceAttributes.Price5FactorString_Default;

                _workPos.Price6 = sourcePositionForCopyPriceAttributes.Price6_Default;
                _workPos.Price6FactorString = sourcePositionForCopyPriceAttributes.Price6FactorString_Default;
            }

            // A single refresh after all assignments, so the controls show the copied values
            // together.
            UpdateData(false);
        }

        /// <summary>
        /// During setup (_initDone false) a selection only refreshes the name and is not written to
        /// the position. IsChanged is set only when the dropdown has focus, so selections made by
        /// code do not count as edits.
        /// </summary>
        private void ddUnit_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Written into the position when chosen, so that a reload of the dialog keeps it.
            if (_initDone)
                _workPos.SetUnit(ddUnit.SelectedItem?.DataBoundItem as Unit);
            // Called with null arguments on every selection change, including during setup.
            tbName_TextChanged(null, null);
            if (this.ddUnit.Focused)
                IsChanged = true;
        }

        /// <summary>
        /// Shows each building step by its LongText. Items that are not bound to a BuildingStep
        /// keep the text the list gives them.
        /// </summary>
        private void ddBuildingStep_VisualListItemFormatting(object sender, VisualItemFormattingEventArgs args)
        {
            BuildingStep step = args.VisualItem.Data.DataBoundItem as BuildingStep;

            if (step != null)
                args.VisualItem.Text = step.LongText;
        }

        /// <summary>
        /// Opens the unit editor with the current unit preselected. A double click closes the
        /// editor. Afterwards the dropdown is moved to whatever unit the editor holds, whether or
        /// not it was confirmed. The position itself gets the unit through
        /// ddUnit_SelectedIndexChanged once _initDone is set.
        /// </summary>
        private void btEditUnits_Click(object sender, EventArgs e)
        {
            EntityEditDlg_Unit editForm = new EntityEditDlg_Unit(_CurData, _workPos.Project);
            if (ddUnit.SelectedItem != null)
                editForm.SelectedEntity = ddUnit.SelectedItem.DataBoundItem as Unit;
            editForm.ExitOnDoubleClick = true;
            editForm.ShowDialog(this);
            if (editForm.SelectedEntity != null)
                ddUnit.SelectedValue = editForm.SelectedEntity.UnitID;
        }

        /// <summary>
        /// Opens the building step editor. Afterwards the dropdown is rebound to the project's
        /// steps ordered by BuildingStepID, because the editor may have added or removed steps. The
        /// chosen step is kept in Tag and SelectedValue. This handler does not write it to
        /// _workPos.
        /// </summary>
        private void btEditBuildingSteps_Click(object sender, EventArgs e)
        {
            EntityEditDlg_BuildingStep editForm = new EntityEditDlg_BuildingStep(_CurData, _workPos.Project);
            if (ddBuildingStep.SelectedItem != null)
                editForm.SelectedEntity = ddBuildingStep.SelectedItem.DataBoundItem as BuildingStep;
            editForm.ExitOnDoubleClick = true;
            editForm.ShowDialog(this);
            ddBuildingStep.DataSource = _prjRow.BuildingSteps.OrderBy(s => s.BuildingStepID);
            // DisplayMember and ValueMember are set again after each rebind, so that SelectedValue
            // below matches on BuildingStepID.
            ddBuildingStep.DisplayMember = "LongText";
            ddBuildingStep.ValueMember = "BuildingStepID";
            if (editForm.SelectedEntity != null)
            {
                ddBuildingStep.Tag = editForm.SelectedEntity;
                ddBuildingStep.SelectedValue = editForm.SelectedEntity.BuildingStepID;
            }
        }

        /// <summary>
        /// Clears both the value and the item, blanks the text, and marks the Tag with DeleteTag,
        /// so the empty choice is told apart from never having chosen one. The position loses its
        /// step at once.
        /// </summary>
        private void btClearBuildingStep_Click(object sender, EventArgs e)
        {
            ddBuildingStep.SelectedValue = ddBuildingStep.SelectedItem = null;
            ddBuildingStep.Text = "";
            ddBuildingStep.Tag = DeleteTag;
            _workPos.SetBuildingStep(null);
            UpdateData(false);
        }

        private void ddClassification_VisualListItemFormatting(object sender, VisualItemFormattingEventArgs args)
        {
        }

        /// <summary>
        /// Stores the chosen classification in the Tag and in the position only after setup, and
        /// only when the bound item really is a PositionClassification. A null bound item fails the
        /// type test, so the earlier null checks change nothing.
        /// </summary>
        private void ddClassification_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (_initDone && ddClassification.SelectedItem != null
                && ddClassification.SelectedItem.DataBoundItem != null
                && ddClassification.SelectedItem.DataBoundItem is PositionClassification)
            {
                ddClassification.Text = ddClassification.SelectedItem.ToString();
                ddClassification.Tag = ddClassification.SelectedItem.DataBoundItem;
                _workPos.SetClassification(ddClassification.SelectedItem.DataBoundItem as PositionClassification);
            }
            if (this.ddClassification.Focused)
                IsChanged = true;
        }

        /// <summary>
        /// Opens the classification editor. It preselects the current value and restores the last
        /// search text.
        /// </summary>
        private void btEditClassification_Click(object sender, EventArgs e)
        {
            EntityEditDlg_PositionClassification editForm = new EntityEditDlg_PositionClassification(_CurData, _workPos.Project);
            if (ddClassification.SelectedValue is PositionClassification)
                editForm.SelectedEntity = ddClassification.SelectedValue as PositionClassification;
            editForm.ExitOnDoubleClick = true;
            editForm.SearchText = lastClassificationSearch;
            // The dropdown is refilled and the choice is applied only when the editor returns OK.
            // A cancelled editor leaves the position unchanged.
            if (editForm.ShowDialog(this) == DialogResult.OK)
            {
                FillClassDropDown();
                if (editForm.SelectedEntity != null)
                {
                    ddClassification.Text = editForm.SelectedEntity.ToString();
                    ddClassification.Tag = editForm.SelectedEntity;
                    ddClassification.SelectedValue = editForm.SelectedEntity;
                    _workPos.SetClassification(editForm.SelectedEntity);
                }
            }
            // Kept even after a cancel, so the next opening of the editor starts with the same
            // search.
            lastClassificationSearch = editForm.SearchText;
            editForm.Dispose();
        }

        private void btClearClassification_Click(object sender, EventArgs e)
        {
            ddClassification.SelectedValue = ddClassification.SelectedItem = null;
            ddClassification.Tag = DeleteTag;
            ddClassification.Text = "";
            _workPos.SetClassification(null);
            UpdateData(false);
        }

        /// <summary>
        /// Opens the product group editor. Afterwards it rebinds the dropdown to the project's
        /// groups ordered by ShortName, whether or not the editor was confirmed. A selected group
        /// is written straight into _workPos, because ddProductGroup_SelectedIndexChanged ignores
        /// selection changes made while the dropdown has no focus.
        /// </summary>
        private void btEditProductGroups_Click(object sender, EventArgs e)
        {
            EntityEditDlg_ProductGroup editForm = new EntityEditDlg_ProductGroup(_CurData, _workPos.Project);
            if (ddProductGroup.SelectedValue != null)
                editForm.SelectedEntity = ddProductGroup.SelectedValue as ProductGroup;
            editForm.ExitOnDoubleClick = true;
            editForm.ShowDialog(this);
            ddProductGroup.DataSource = _prjRow.ProductGroups.OrderBy( p => p.ShortName);
            if (editForm.SelectedEntity != null)
            {
                ddProductGroup.Text = editForm.SelectedEntity.ToString();
                ddProductGroup.SelectedValue = editForm.SelectedEntity;
                ddProductGroup.Tag = editForm.SelectedEntity;
                _workPos.SetProductGroup(editForm.SelectedEntity);
                UpdateData(false);
            }
        }

        /// <summary>
        /// Writes the group into the position only when setup is done, a value is selected and the
        /// dropdown has focus. Selections made by code, for example in UpdateData, are therefore
        /// not sent back into the position.
        /// </summary>
        private void ddProductGroup_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (_initDone && ddProductGroup.SelectedValue != null)
            {
                if (this.ddProductGroup.Focused)
                {
                    _workPos.SetProductGroup(ddProductGroup.SelectedValue as ProductGroup);
                    UpdateData(false);
                }
            }
            if (this.ddProductGroup.Focused)
                IsChanged = true;
        }

        /// <summary>
        /// Same clearing pattern as for building steps and classifications. The selection is reset,
        /// the Tag is set to DeleteTag, the text is blanked and the position's group is set to null
        /// before the refresh.
        /// </summary>
        private void btClearProductGroup_Click(object sender, EventArgs e)
        {
            ddProductGroup.SelectedValue = ddProductGroup.SelectedItem = null;
            ddProductGroup.Tag = DeleteTag;
            ddProductGroup.Text = "";
            _workPos.SetProductGroup(null);
            UpdateData(false);
        }

        // zur Preisermittlung

        private void tbCalcUnitPrice_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // berechnet und verteilt den Wert in der Summe

            double aktSum = _workPos.PriceTotal;
            // Scales every non-zero price component so that the total approaches the wanted unit
            // price. With a current total of 50 and a wanted 60, myFactor is 1.2, so 2 hours
            // become 2.4 and the CalcString gets "* 1.2 [text]". When the current total is 0 or
            // below, myFactor is the wanted value itself.
            double wanted = tbCalcUnitPrice.Value;
            double myFactor = wanted;
            if (aktSum > 0)
                myFactor = wanted / aktSum;

            // Runs before the components are scaled, so their values reflect the current position.
            RecalcValues();  // damit man dann evtl noch die Teilbeträge nachkorrigieren kann

            // Zero fields are skipped, so scaling never brings in a component that was empty. A
            // field's own handler runs only when its scaled value differs from the value held in
            // _workPos, so unchanged fields are not processed again.
            if (tbCalcHours.Value != 0)
            {
                tbCalcHours.Value *= myFactor;
                tbCalcHours.CalcString += String.Format("* {0} [{1}]", myFactor, Properties.Resources.Text_UnitPriceChange);
                if (tbCalcHours.Value != _workPos.WageAvarage)
                    tbCalcHours_PropertyChanged(null, null);
            }

            if (tbWages.Value != 0)
            {
                tbWages.Value *= myFactor;
                tbWages.CalcString += String.Format("* {0} [{1}]", myFactor, Properties.Resources.Text_UnitPriceChange);
                if (tbWages.Value != _workPos.PriceWages)
                    tbWages_PropertyChanged(null, null);
            }

            if (tbOther.Value != 0)
            {
                tbOther.Value *= myFactor;
                tbOther.CalcString += String.Format("* {0} [{1}]", myFactor, Properties.Resources.Text_UnitPriceChange);
                if (tbOther.Value != _workPos.PriceOther)
                    tbOther_PropertyChanged(null, null);
            }

            if (tbPrice1.Value != 0)
            {
                tbPrice1.Value *= myFactor;
                tbPrice1.CalcString += String.Format("* {0} [{1}]", myFactor, Properties.Resources.Text_UnitPriceChange);
                if (tbPrice1.Value != _workPos.Price1)
                    tbPrice1_PropertyChanged(null, null);
            }

            if (tbPrice2.Value != 0)
            {
                tbPrice2.Value *= myFactor;
                tbPrice2.CalcString += String.Format("* {0} [{1}]", myFactor, Properties.Resources.Text_UnitPriceChange);
                if (tbPrice2.Value != _workPos.Price2)
                    tbPrice2_PropertyChanged(null, null);
            }

            if (tbPrice3.Value != 0)
            {
                tbPrice3.Value *= myFactor;
                tbPrice3.CalcString += String.Format("* {0} [{1}]", myFactor, Properties.Resources.Text_UnitPriceChange);
                if (tbPrice3.Value != _workPos.Price3)
                    tbPrice3_PropertyChanged(null, null);
            }

            if (tbPrice4.Value != 0)
            {
                tbPrice4.Value *= myFactor;
                tbPrice4.CalcString += String.Format("* {0} [{1}]", myFactor, Properties.Resources.Text_UnitPriceChange);
                if (tbPrice4.Value != _workPos.Price4)
                    tbPrice4_PropertyChanged(null, null);
            }

            if (tbPrice5.Value != 0)
            {
                tbPrice5.Value *= myFactor;
                tbPrice5.CalcString += String.Format("* {0} [{1}]", myFactor, Properties.Resources.Text_UnitPriceChange);
                if (tbPrice5.Value != _workPos.Price5)
                    tbPrice5_PropertyChanged(null, null);
            }

            if (tbPrice6.Value != 0)
            {
                tbPrice6.Value *= myFactor;
                tbPrice6.CalcString += String.Format("* {0} [{1}]", myFactor, Properties.Resources.Text_UnitPriceChange);
                if (tbPrice6.Value != _workPos.Price6)
                    tbPrice6_PropertyChanged(null, null);
            }

            // Fallback when nothing could be scaled, because every component was zero. With a
            // total of 0 and a wanted 40, the whole 40 goes into tbOther. The check reads
            // _workPos.PriceTotal after the handlers above have run.
            if (_workPos.PriceTotal == 0 && wanted != 0)
            {
                tbOther.Value = wanted;
                tbOther.CalcString += String.Format("* {0} [{1}]", myFactor, Properties.Resources.Text_UnitPriceChange);
                if (tbOther.Value != _workPos.PriceOther)
                    tbOther_PropertyChanged(null, null);
            }
        }

        private void btManagePriceSets_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reacts only to user selections. Moving focus to tbCalcHours before UpdateData means that
        /// selection events raised by code during the refresh return at this guard. Focus is set
        /// again after the refresh.
        /// </summary>
        private void ddActivePriceSet_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (!ddActivePriceSet.Focused)
                return;

            _workPos.EditPriceSet = ddActivePriceSet.SelectedValue as PriceSet;
            tbCalcHours.Focus();
            UpdateData(false);
            tbCalcHours.Focus();
        }

        /// <summary>
        /// Lets the user pick a price group, starting from the position's WantedPriceGroup, and
        /// makes the matching price set the one being edited.
        /// </summary>
        private void btAddPriceSet_Click(object sender, EventArgs e)
        {
            EntityEditDlg_PriceGroup pDlg = new EntityEditDlg_PriceGroup(_CurData, _prjRow);
            
            PriceGroup pg = _workPos.WantedPriceGroup;
            pDlg.SelectedEntity = pg;
            pDlg.ExitOnDoubleClick = true;
            if (pDlg.ShowDialog(this) == DialogResult.OK && pDlg.SelectedEntity != null)
            {
                // A group with an empty ID creates no price set. The first dropdown entry is
                // selected and its price set is used.
                if (pDlg.SelectedEntity.PriceGroupID == Guid.Empty)
                {
                    // direkt zuweisen
                    ddActivePriceSet.SelectedIndex = 0;
                    _workPos.EditPriceSet = ddActivePriceSet.SelectedValue as PriceSet;
                }
                else
                {
                    // The match is by reference on the PriceGroup, so each group has at most one
                    // price set per position when sets are added through here.
                    PriceSet ps = _workPos.PositionsPrices.FirstOrDefault(p => p.PriceGroup == pDlg.SelectedEntity);
                    if (ps == null)
                    {
                        // A new set is linked to the position, the project and the group and
                        // stamped with the current time. It is then added to the project, position
                        // and group collections, so that all three references stay consistent.
                        ps = new PriceSet();
                        ps.SetPosition(_workPos);
                        ps.SetProject(_workPos.Project);
                        ps.SetPriceGroup(pDlg.SelectedEntity);
                        ps.Date = DateTime.Now;
                        _prjRow.PriceSets.Add(ps);
                        _workPos.PositionsPrices.Add(ps);
                        pDlg.SelectedEntity.PriceSets.Add(ps);
                    }
                    _workPos.EditPriceSet = ps;
                }
                UpdateData(false);
                tbCalcHours.Focus();
            }
        }

        /// <summary>
        /// Deletes the selected price set after a confirmation. There is no effect when nothing is
        /// selected or when the set's ID is Guid.Empty.
        /// </summary>
        private void btDeletePriceSet_Click(object sender, EventArgs e)
        {
            if (ddActivePriceSet.SelectedValue == null || (ddActivePriceSet.SelectedValue as PriceSet).PriceSetID == Guid.Empty)
                return;

            if (RadMessageBox.Show(this, string.Format(Properties.Resources.Text_ReallyDelete, ddActivePriceSet.SelectedValue.ToString()), Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question) == DialogResult.Yes)
            {
                // The set is removed from the position and the project, and the edit reference is
                // cleared, before UpdateData. The refresh therefore never shows the deleted set as
                // the active one.
                _workPos.PositionsPrices.Remove(ddActivePriceSet.SelectedValue as PriceSet);
                _prjRow.PriceSets.Remove(ddActivePriceSet.SelectedValue as PriceSet);
                _workPos.EditPriceSet = null;
                // The owning price group is reached through the product group or the LB group,
                // depending on the project's UseProductGroups setting. The null-conditional chain
                // skips the removal when any link is missing.
                if (_workPos.Project.UseProductGroups)
                {
                    _workPos.ProductGroup?.PriceGroup?.PriceSets?.Remove(ddActivePriceSet.SelectedValue as PriceSet);
                }
                else
                {
                    _workPos.LBGroup?.PriceGroup?.PriceSets?.Remove(ddActivePriceSet.SelectedValue as PriceSet);
                }
                UpdateData(false);
            }
        }


        private void cbPositionEditMode_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (!cbPositionEditMode.Focused)  // so erkennt man, dass die Änderung von extern kam (sonst löst er Events aus, die die einzelnen Editfelder neu berechnen) - weniger als ein PropertyChanged oder obige Functions, ihne dass verzwickte Schleifen drin sind oder vorhandene überschrieben werdens
                return;

            // The mode is stored on _CurData, not on the position being edited.
            _CurData.PositionEditMode = cbPositionEditMode.Checked;
            UpdateData(false);
        }

        /// <summary>
        /// Shared text-change handler. It flags IsChanged only when the change comes from a focused
        /// RadTextBox inner text item, or from a focused RadDropDownList or its list. Changes made
        /// by code and other sender types are ignored.
        /// </summary>
        private void Text_TextChanged(object sender, EventArgs e)
        {
            if (sender is RadTextBox)
            {
                if (((RadTextBox)sender).TextBoxElement.TextBoxItem.IsFocused)
                    IsChanged = true;
            }
            else if (sender is RadDropDownList)
            {
                if ((sender as RadDropDownList).Focused || (sender as RadDropDownList).ListElement.IsFocused)
                    IsChanged = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose. The base class is always
            // called, so the form's own cleanup runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
