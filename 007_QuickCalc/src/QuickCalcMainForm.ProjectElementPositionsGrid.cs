/*
 * Drives the grid that lists the positions linked to the selected project element, where each row
 * is an ElementHasPosition link between an Element and a Position. The formatting handlers build
 * the visible text and colours from the link's Position and Element rather than from bound fields.
 * A selection change fills the detail controls, the factor box and the totals labels, and sets
 * _rowSwitching meanwhile so that row formatting and the active checkbox handler ignore the
 * programmatic updates. Filter, row and binding changes refresh the window caption and the totals.
 * Toggling the active checkbox writes the new state to the selected links, optionally also to
 * links of the same positions in other elements, flags the affected elements for a documentation
 * update and saves everything.
 */
#pragma warning disable CS0104                      // Mehrdeutiger Verweis auf das Element "Range".
using QCDatabase;                                     // Allgemeine Methoden und Erweiterungsmethoden...
using QCDatabase.Entities;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;                         // Windows managed code.
using System.Drawing;
                                                    // From here: Controls and other stuff of this application.
using QuickCalc.Properties;                         // Needed to access the properties of the winforms
using Telerik.WinControls;                          // Telerik UI Controls
using Telerik.WinControls.UI;                       // Telerik basic stuff, such as RadButton or RadRibbonForm
using Telerik.WinControls.Data;                     // Telerik GridView stuff, such as FilterDescriptor
using Telerik.WinControls.UI.Docking;               // Docking Windows for the main GUI structure of the program
using QCRadUI;                                      // My own Rad UI extension

namespace QuickCalc
{
    public partial class QuickCalcMainForm : RadRibbonForm
    {
        #region Event Handler Position

        private void miProjectElementEditPositions_Replace_Click(object sender, EventArgs e)
        {
            // Without current project data there is nothing to search, so the replace is abandoned
            // silently.
            if (!CheckCurData()) { return; }

            // The search text is trimmed and lower-cased so that, for example, " #A12 " becomes
            // "a12" after the leading '#' is stripped and matches a position numbered "A12".
            string posNr = tbProjectElementSearch.Text.Trim().ToLower();
                         
            if (posNr.StartsWith("#")) { posNr = posNr.Substring(1); }
            var newPos = _CurData.CurrentProject.Positions.FirstOrDefault(p => p.PositionNumber.ToLower() == posNr);
            // If no project position has the typed number, nothing is replaced and no message is
            // shown.
            if(newPos == null) { return; }

            DbOps.EditPositions_Replace(gvProjectElements, _CurData, newPos, currentCataloguePosition);
            // Afterwards the search box shows the catalogue position's number with the '#' prefix.
            tbProjectElementSearch.Text = "#" + currentCataloguePosition.PositionNumber;

            _CurData.CurrentProject.DeleteUnusedPositions(_CurData);                     // Unused Positions aus dem Gesamtkatalog löschen.
            // The refresh and the selection handler call after the cleanup keep the element grid
            // and its dependent views in step with the changed data while preserving the scroll
            // position.
            gvProjectElements.RefreshKeepScrollPos();
            gvProjectElementsSelectionChangedHandler.Invoke(gvProjectElements, null);
        }

        private void winProjectElementDetails_Enter(object sender, EventArgs e)
        {
        }

        private void gvProjectElementPositions_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // The font size is applied on every call because grid cell elements are reused across
            // rows, so any property set for one row must be set or reset for the next.
            e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);

            // Without a project or a bound data source there is nothing to format beyond the font.
            if (_CurData.CurrentProject == null) { return; }
            if (gvProjectElementPositions.DataSource == null) { return; }
            // Every decimal column gets a right-aligned header and right-aligned cell text.
            if (e.Column is GridViewDecimalColumn)
            {
                e.Column.HeaderTextAlignment = ContentAlignment.MiddleRight;
                ((LightVisualElement)e.CellElement).TextAlignment = ContentAlignment.MiddleRight;
            }
            e.CellElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);                // Take the ForeColor from the theme

            // Rows that are not bound to a complete link keep the theme formatting.
            ElementHasPosition singleEP = e.CellElement.RowInfo.DataBoundItem as ElementHasPosition;
            if (singleEP == null || singleEP.Position == null || singleEP.Element == null) { return; }

            // Setzen/Zurücksetzen der Textfarbe für inaktive Positionen: Setzt auch Font Strikeout!
            if (singleEP.IsInActive && !e.Column.Name.Equals("PriceTotalInclAdd"))
            {
                // The price column is left out here because it gets its own colour and parentheses
                // further down.
                e.CellElement.ForeColor = QuickCalcSettings.Default.MainFormColorInactiveElementPosition;
            }
            else
            {
                // Resetting in the else branch matters because the cell element may still carry
                // the inactive colour from a previously shown row.
                e.CellElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
            }

            // The number comes from the linked Position, and inactive links are struck through;
            // the else branch removes the strikeout and reapplies the configured size so a reused
            // cell does not keep it.
            if (e.Column.Name.Equals("PositionNumber") && e.Row.DataBoundItem != null)
            {
                e.CellElement.Text = singleEP.Position.PositionNumber;
                if (singleEP.IsInActive)
                {
                    e.CellElement.Font = new Font(e.CellElement.Font, FontStyle.Strikeout);
                }
                else
                {
                    e.CellElement.ResetValue(VisualElement.FontProperty, ValueResetFlags.Local);
                    e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
                }
            }
            if (e.Column.Name.Equals("Name") && e.Row.DataBoundItem != null)
            {
                e.CellElement.Text = singleEP.Position.Name;
            }
            // The Flag column likewise shows the Position's value rather than a field of the link.
            if (e.Column.Name.Equals("Flag") && e.Row.DataBoundItem != null)
            {
                e.CellElement.Text = singleEP.Position.Flag;
            }
            if (e.Column.Name.Equals("Factor") && e.Row.DataBoundItem != null)
            {
                // The factor is shown with three decimals; a FactorString containing '{' marks a
                // factor computed from variables, and such cells get the variables colour.
                e.CellElement.Text = singleEP.Factor.ToString("N3");
                if (singleEP.FactorString.Contains("{"))
                {
                    e.CellElement.ForeColor = QuickCalcSettings.Default.VariablesUsedColor;
                }
            }
            if (e.Column.Name.Equals("Unit") && e.Row.DataBoundItem != null)
            {
                // The unit reads as position unit per element unit, so a position unit "h" on an
                // element with unit "m" shows "h/m".
                e.CellElement.Text = singleEP.Position.Unit + "/" + singleEP.Element.Unit;
            }
            if (e.Column.Name.ToLower().Equals("elementpositionamount") && e.Row.DataBoundItem != null)
            {
                // The amount is the link factor times the element factor, so 0.5 on an element
                // with factor 12 shows "6.00".
                e.CellElement.Text = (singleEP.Factor * singleEP.Element.Factor).ToString("N2");
            }
            // These two price columns are matched by FieldName rather than Name, while their text
            // also comes from the Position.
            if (e.Column.FieldName.Equals("CurrentPriceSetString") && e.Row.DataBoundItem != null)
            {
                e.CellElement.Text = singleEP.Position.CurrentPriceSetString;
            }
            if (e.Column.FieldName.Equals("WantedPriceGroupString") && e.Row.DataBoundItem != null)
            {
                e.CellElement.Text = singleEP.Position.WantedPriceGroupString;
            }
            if (e.Column.Name.Equals("PriceTotalInclAdd") && e.Row.DataBoundItem != null)
            {
                // Depending on the setting the cell shows the unit price or the price times the
                // link factor, so a unit price of 40 with factor 2.5 shows either 40.00 or 100.00
                // followed by the short currency unit.
                double price = 0.0;
                if (QuickCalcSettings.Default.MainFormPriceColumnsShowUnitPrice)
                {
                    price = singleEP.Position.PriceTotalInclAdd;
                }
                else
                {
                    price = singleEP.Position.PriceTotalInclAdd * singleEP.Factor;
                }

                if (!singleEP.IsInActive)
                {
                    e.CellElement.Text = price.ToString("N2") + " " + _CurData.CurrentProject.CurrencyUnitShort;
                }
                else
                {
                    // Inactive links show their price in parentheses instead of the inactive
                    // colour.
                    e.CellElement.Text = "(" + price.ToString("N2") + " " + _CurData.CurrentProject.CurrencyUnitShort + ")";
                }

                // Zero, negative and positive prices each get their own colour; this runs after
                // the inactive colour step, which skips this column.
                if (price == 0.0)
                {
                    e.CellElement.ForeColor = QuickCalcSettings.Default.MainFormColorPrizeNull;
                }
                else if (price < 0.0)
                {
                    e.CellElement.ForeColor = QuickCalcSettings.Default.MainFormColorPrizeNegative;
                }
                else
                {
                    e.CellElement.ForeColor = Globals.TheInstance.ProjectThemeColor;
                }
            }
            // Checked last, this highlight overrides any earlier colour on the Name cell when
            // price groups are used and the position does not use its wanted price group.
            if (QuickCalcSettings.Default.App_UsePriceGroups && QuickCalcSettings.Default.App_HighlightWrongPriceGroup &&
                e.Column.Name.ToLower().Equals("name") && !singleEP.Position.UsesWantedPriceGroup)
            {
                e.CellElement.ForeColor = QuickCalcSettings.Default.App_HighlightWrongPriceGroup_Color;
            }
        }

        private void gvProjectElementPositions_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            // Row formatting is skipped entirely while a selection change is being processed.
            if (e.RowElement == null || _rowSwitching) { return; }

            ElementHasPosition rowPos = e.RowElement.RowInfo.DataBoundItem as ElementHasPosition;
            if (rowPos == null || rowPos.Position == null) { return; }

            // Positions whose documentation needs updating get the configured row colour, and the
            // early return keeps the following reset from undoing it.
            if (rowPos.Position.DocumentationNeedsUpdate && QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateEnabled)
            {
                e.RowElement.ForeColor = QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateColor;
                return;
            }
            e.RowElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);                // Take the ForeColor from the theme
        }
        #endregion

        #region Gridview Changes
        private void gvProjectElementPositions_SelectionChanged(object sender, EventArgs e)
        {
            // With no bound data or no current link the description panel is cleared and the rest
            // of the update is skipped.
            if (gvProjectElementPositions.DataSource == null || currentProjectElementPosition == null)
            {
                SetDescriptionContentsPosition(null);
                return;
            }

            // The show-hidden button appears only when the active-only setting is on and the
            // filtered child row count differs from the grid's row count, that is when the filter
            // actually hides links.
            btElePosPrjShowHidden.Visible = QuickCalcSettings.Default.ElePos_OnlyShowActive_Project && gvProjectElementPositions.RowCount != gvProjectElementPositions.ChildRows.Count;

            // While this flag is set, assigning the active checkbox below does not run the toggle
            // handler's save logic, and row formatting is skipped.
            _rowSwitching = true;

            // The totals are recalculated before the Position check so the labels are cleared when
            // the current link has no Position.
            UpdateProjectElementPositionCalculation();

            if (currentProjectElementPosition.Position == null) { return; }

            btProjectElementPositionDescriptions.ButtonElement.TextElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);                // Take the ForeColor from the theme
            if (gvProjectElementPositions.SelectedRows.Count == 1)
            {
                // With exactly one selected row the current row is moved onto it, so current-row
                // based properties refer to the same link as the selection.
                if (gvProjectElementPositions.CurrentRow != gvProjectElementPositions.SelectedRows[0])
                {
                    gvProjectElementPositions.CurrentRow = gvProjectElementPositions.SelectedRows[0];
                }
                tbProjectElementPositionFactor.Enabled = true;

                // The numeric value is set before the calculation string, and the info text and
                // unit are taken from the Position.
                tbProjectElementPositionFactor.Value = currentProjectElementPosition.Factor;
                tbProjectElementPositionFactor.CalcString = currentProjectElementPosition.FactorString;

                tbProjectElementPositionFactor.InfoString =
                    currentProjectElementPosition.Position.Name + " - " + currentProjectElementPosition.Position.Unit;
                tbProjectElementPositionFactor.CalcUnit = currentProjectElementPosition.Position.Unit;

                // The variables of the link's element are made available to the factor box.
                tbProjectElementPositionFactor.EnableVariables(currentProjectElementPosition.Element);                             // Variables Button aktivieren und in die Box reinkopieren...


                if (currentProjectElementPosition.Position.Description != null)
                {
                    tbProjectElementPositionLongText.Text = currentProjectElementPosition.Position.Description;
                }
                else
                {
                    tbProjectElementPositionLongText.Text = "";
                }
                tbProjectElementPositionLongText.Enabled = true;
                // When no building step or classification row is attached, a placeholder title is
                // shown instead.
                lProjectElementPositionBuildingStep.Text = currentProjectElementPosition.Position.BuildingStepRow == null ? Resources.Title_NoBuildingStep : currentProjectElementPosition.Position.BuildingStep;
                lProjectElementPositionClassification.Text = currentProjectElementPosition.Position.ClassificationRow == null ? Resources.Title_NoClassification : currentProjectElementPosition.Position.ClassificationRow.ToString();
                miProjectElementPositionAttributes.Enabled = true;
                btProjectElementPositionInsertRootPosition.Enabled = true;
                btProjectElementPositionMoveDown.Enabled = true;
                btProjectElementPositionMoveUp.Enabled = true;
                miProjectElementPositionReplace.Enabled = true;
                btProjectElementPositionDescriptions.Enabled = true;
                // show in active flag
                cbProjectElementPositionActive.Checked = !currentProjectElementPosition.IsInActive;

                // Catalogue synchronisation is wrapped in Begin/EndSkipUpdate so the open
                // element-position dialog does not react to the intermediate catalogue change; it
                // runs only when the catalogue window is visible, syncing is checked and _noSync
                // is not set.
                _elePosDialog?.BeginSkipUpdate();
                if (IsWindowVisible(winRootPositions) && cbCataloguePositionsSynchronize.Checked && !_noSync)
                {
                    tbRootPositionSearch.Clear();
                    currentCataloguePosition = currentProjectElementPosition.Position;
                }
                _elePosDialog?.EndSkipUpdate();
                // A visible element-position dialog is switched to the newly selected Position
                // after the skip block ends.
                if (_elePosDialog != null && _elePosDialog.Visible) { _elePosDialog.SwitchPosition(currentProjectElementPosition.Position); }

                // The descriptions button text takes the theme colour when the Position has at
                // least one description, otherwise the theme default.
                if (currentProjectElementPosition.Position.DescriptionCount > 0)
                    btProjectElementPositionDescriptions.ButtonElement.TextElement.ForeColor = Globals.TheInstance.ProjectThemeColor;
                else
                    btProjectElementPositionDescriptions.ButtonElement.TextElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);                // Take the ForeColor from the theme

                // The description panel follows the grid only while the grid has focus.
                if (gvProjectElementPositions.Focused) SetDescriptionContentsPosition(currentProjectElementPosition.Position);
            }
            else if (gvProjectElementPositions.SelectedRows.Count > 1)                                                                  // Working with multiple ...
            {
                // With several rows selected, every editor that works on a single link is disabled
                // and the labels show the multiple-selection text.
                tbProjectElementPositionFactor.Enabled = false;
                miProjectElementPositionAttributes.Enabled = false;
                btProjectElementPositionInsertRootPosition.Enabled = false;
                btProjectElementPositionMoveDown.Enabled = false;
                btProjectElementPositionMoveUp.Enabled = false;
                miProjectElementPositionReplace.Enabled = false;
                tbProjectElementPositionLongText.Text = "";
                tbProjectElementPositionLongText.Enabled = false;
                btProjectElementPositionDescriptions.Enabled = false;
                lProjectElementPositionBuildingStep.Text = Resources.Text_MultipleSelection;
                lProjectElementPositionClassification.Text = Resources.Text_MultipleSelection;

                if (IsWindowVisible(winRootElementPositions) && cbCataloguePositionsSynchronize.Checked)
                {
                    _elePosDialog?.BeginSkipUpdate();
                    tbRootPositionSearch.Clear();
                    // Instead of a single catalogue position, all catalogue rows whose
                    // PositionNumber matches any selected link are selected.
                    gvCataloguePositions.SelectRowsByColumnValues("PositionNumber", gvProjectElementPositions.GetSelectedRowsDataBoundItems<ElementHasPosition>().Select(ep => (object)ep.Position.PositionNumber).ToList());
                    _elePosDialog?.EndSkipUpdate();
                }
            }
            if (gvProjectElementPositions.Focused && IsWindowVisible(winProperties))
            {
                // The property control receives every selected bound item, cast as QCDbItem, but
                // only while the grid is focused and the properties window is visible.
                elePropCtrl.SetObjects(gvProjectElementPositions.SelectedRows.Select(r => r.DataBoundItem as QCDbItem).ToList(), _CurData);
            }

            _rowSwitching = false;

        }

        /// <summary>
        /// Update the caption of the project element Positions window
        /// </summary>
        private void gvProjectElementPositions_FilterChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            SetProjectElementPositionWinCaption();
        }

        /// <summary>
        /// Update the caption of the project element Positions window
        /// </summary>
        private void gvProjectElementPositions_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            SetProjectElementPositionWinCaption();
        }

        /// <summary>
        /// Binding completion updates the caption like the filter and row change handlers do.
        /// </summary>
        private void gvProjectElementPositions_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            SetProjectElementPositionWinCaption();
        }

        private void gvProjectElementPositions_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // A double click on a cell acts like the factor button, passing no sender or
            // arguments.
            btProjectElementPositionFactor_Click(null, null);
        }

        #endregion




        #region Private methods

        /// <summary>
        /// Set the window caption
        /// </summary>
        private void SetProjectElementPositionWinCaption()
        {
            // The caption is formatted from the grid's row count and the number of inactive links
            // of the current element; with no current element the inactive count is null.
            winProjectElementPositions.Caption = winProjectElementPositions.Text =
                string.Format(Resources.Title_ProjectElementPositions, gvProjectElementPositions.Rows.Count, currentProjectElement?.ElementPositions.Count(ep => ep.IsInActive));

            // The window's controls are enabled only while the grid has a data source, and the
            // totals are recalculated because row changes can alter them.
            EnableDisableControls(winProjectElementPositions, gvProjectElementPositions.DataSource != null);
            UpdateProjectElementPositionCalculation();
        }

        private void UpdateProjectElementPositionCalculation()
        {
            // If prices are hidden, nothing is selected or the current link has no Position, every
            // totals label is emptied instead.
            if (_CurData == null || _CurData.CurrentProject == null ||
                !QuickCalcSettings.Default.MainFormShowPriceColums ||
                    gvProjectElementPositions.SelectedRows.Count < 1 || currentProjectElementPosition == null || currentProjectElementPosition.Position == null)
            {
                lProjectElementPositionMLCalc.Text = "";
                lProjectElementPositionMLValue.Text = "";
                lProjectElementPositionOtherValue.Text = "";
                lProjectElementPositionWagesValue.Text = "";
                lProjectElementPositionPriceTotalValue.Text = "";
                lProjectElementPositionPriceGroup.Text = "";

                return;
            }

            double mlCalc = 0.0;
            double materialLevel = 0.0;
            double otherTotal = 0.0;
            double wagesTotal = 0.0;
            double positionTotal = 0.0;
            // Each total is summed over all selected links with a Position, each value scaled by
            // its link factor; two links with WageAvarage 1.5 and 0.5 and factors 2 and 3 give
            // mlCalc = 3 + 1.5 = 4.5.
            foreach (GridViewRowInfo rowInfo in gvProjectElementPositions.SelectedRows)
            {
                if (rowInfo.DataBoundItem is ElementHasPosition ep && ep.Position != null)
                {
                    mlCalc += ep.Position.WageAvarage * ep.Factor;
                    materialLevel += ep.Position.WageAvarageInclAdd * ep.Factor;
                    otherTotal += ep.Position.PriceOtherInclAddTotal * ep.Factor;
                    wagesTotal += ep.Position.PriceForeignInclAddTotal * ep.Factor;
                }
            }

            // Only the material level is multiplied by the project's BML; for example a material
            // level of 4 with BML 50 plus wages 30 and other 10 gives 200 + 30 + 10 = 240.
            positionTotal = materialLevel * _CurData.CurrentProject.BML + wagesTotal + otherTotal;
            lProjectElementPositionMLCalc.Text = mlCalc.ToString("N3");
            lProjectElementPositionMLValue.Text = (materialLevel * _CurData.CurrentProject.BML).ToString("N2");
            lProjectElementPositionOtherValue.Text = otherTotal.ToString("N2");
            lProjectElementPositionWagesValue.Text = wagesTotal.ToString("N2");
            lProjectElementPositionPriceTotalValue.Text = positionTotal.ToString("N2");
            // The price group is shown only for a single selection when price groups are in use,
            // falling back to the default title when the Position has no current price set.
            if (QuickCalcSettings.Default.App_UsePriceGroups && gvProjectElementPositions.SelectedRows.Count == 1)
            {
                lProjectElementPositionPriceGroup.Text = currentProjectElementPosition.Position.CurrentPriceSet == null ? Resources.Title_Default : currentProjectElementPosition.Position.CurrentPriceSet.ToString();
            }
            else
            {
                lProjectElementPositionPriceGroup.Text = "";
            }

        }

        private void cbProjectElementPositionActive_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // Programmatic changes of the checkbox during a selection change are ignored here.
            if (_rowSwitching) { return; }
            Cursor = Globals.QCWaitCursor;

            // Ok - now we have a list with multiple selected or single Element Position Links. This list contains now the new active state of the selected element/position links.
            // New logic:
            // If in Settings is set, that when activating a position also the linked positions will be re-activated, we have to find these ElementHasPosition links, that share
            // the same position id and are not in the actual element.
            // If we find these linked positions we have to create a new list, that contains all element and element position links, that we have to refresh/update and have to be saved.

            // Get all selected positions and set the IsInActive property to the value of the checkbox in the positions grid.
            bool posInactive = !cbProjectElementPositionActive.Checked;

            // all position links that are selected.
            List<ElementHasPosition> selectedElePosLinks = gvProjectElementPositions.GetSelectedRowsDataBoundItems<ElementHasPosition>();
            // The inverted checkbox state is first applied to every selected link.
            foreach (ElementHasPosition ephp in selectedElePosLinks)
                ephp.IsInActive = posInactive;

            // We assume here, that the element doesn't share the position. That's why we have prefilled the other list.
            List<ElementHasPosition> linkedEPs = new List<ElementHasPosition>();

            // on true we perform the search for other/linked element position links
            if (QuickCalcSettings.Default.ActivateAllPositions != 2)
            {
                // this is our foreach to find shared positions in other elements in the project
                foreach (ElementHasPosition ephp in selectedElePosLinks)
                {
                    // Collects links of the same Position in every other element of the project;
                    // the same link can be added once per selected link that shares its Position.
                    linkedEPs.AddRange(_CurData.CurrentProject.ElementPositions.Where(ep => ep.Position == ephp.Position && ep.Element != currentProjectElement));
                }

                // This code is only for activate-mode Ask! ('0')
                if (QuickCalcSettings.Default.ActivateAllPositions == 0 && linkedEPs.Count > 0)
                {
                    // The dialog lists each linked element once, with all entries preselected.
                    List<Element> linkedElements = linkedEPs.Select(ep => ep.Element).Distinct().ToList();

                    ElementListDlg eleListDlg = new ElementListDlg();
                    eleListDlg.AllowMultiSelect = true;
                    eleListDlg.CloseOnDoubleClick = false;
                    eleListDlg.Elements = linkedElements;
                    eleListDlg.Description = Resources.Text_SelectOneOrMultipleElements;
                    eleListDlg.Title = string.Format(Resources.Text_SelectElementsToActivatePositions, selectedElePosLinks.Count > 1 ? Resources.Text_MultipleSelection : selectedElePosLinks[0].Position.Name);
                    eleListDlg.ShowFactor = true;
                    eleListDlg.ShowGroup = true;
                    eleListDlg.SelectAll();

                    // The list is emptied before the dialog, so cancelling leaves only the
                    // selected links to be changed.
                    linkedEPs.Clear();
                    if (eleListDlg.ShowDialog(CheckForeGround()) == DialogResult.OK)                                            // Dialog for Selection of linked Elements
                    {
                        foreach (Element selEle in eleListDlg.SelectedElements)
                        {
                            foreach (ElementHasPosition ephp in selectedElePosLinks)
                            {
                                // For every element chosen in the dialog, the links that share a
                                // selected Position are added again.
                                linkedEPs.AddRange(_CurData.CurrentProject.ElementPositions.Where(ep => ep.Position == ephp.Position && ep.Element == selEle));
                            }
                        }
                    }
                }
            }

            // The selected links are appended so the following loop and the save cover them
            // together with the linked ones.
            linkedEPs.AddRange(selectedElePosLinks);

            foreach (ElementHasPosition ep in linkedEPs)
            {
                ep.IsInActive = posInactive;
                // An element is flagged and saved for a documentation update only when it is not
                // flagged yet, so elements already flagged are not saved again.
                if (ep.Element.DocumentationNeedsUpdate == false)
                {
                    ep.Element.DocumentationNeedsUpdate = true;
                    _CurData.SaveEntityValueChange(ep.Element, _CurData.CurrentProject, c => new Element { DocumentationNeedsUpdate = true });       // Timestamp is changed in SaveValueChange
                }
            }
            // All affected links are saved in one call with the new PosInActive value.
            _CurData.SaveEntitiesValueChange(linkedEPs, _CurData.CurrentProject, c => new ElementHasPosition { PosInActive = posInactive });       // Timestamp is changed in SaveValueChange

            // Both grids are redrawn because the strikeout and colours depend on the new state,
            // and the elements selection handler recalculates the prices.
            gvProjectElementPositions.InvalidateVisibleRows();
            gvProjectElements.InvalidateVisibleRows();
            gvProjectElementsSelectionChangedHandler.Invoke(gvProjectElements, null);          // To update the price calculation...
            Cursor = Cursors.Default;
            gvProjectElementPositions.Focus();
        }


        private void btElePosPrjShowHidden_Click(object sender, EventArgs e)
        {
            // Removing every filter descriptor shows the hidden inactive links, so the button is
            // no longer needed.
            gvProjectElementPositions.FilterDescriptors.Clear();
            btElePosPrjShowHidden.Visible = false;
        }

        #endregion
    }
}
