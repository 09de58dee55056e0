/*
 * Drives two grids of the main form: a list of positions of either the catalogue or the current
 * project, and the positions linked to the current catalogue element with their factors. Selecting
 * rows fills the detail controls and cost labels through ShowPositionCosts, which both regions
 * share; the positions list weights each position by 1, while the element's links weight each
 * position by its link factor. Edits go through _CurData and DbOps, after which the affected grids
 * are invalidated or refreshed and their captions recounted. _PositionDisplayProject, set by
 * UpdatePositionDisplay, is the list that new, duplicated, deleted and renamed positions belong
 * to. _rowSwitching is raised while the selection handler fills controls, so a toggle handler that
 * checks it ignores those changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    public partial class QuickCalcMainForm
    {
        #region Positions window (catalogue or project positions)

        /// <summary>
        /// Shows the positions of the catalogue or of the project, as the two radio buttons say.
        /// The grid is bound again only when the list changes, so its selection stays otherwise.
        /// </summary>
        private void UpdatePositionDisplay()
        {
            // Without loaded data nothing is touched, so _PositionDisplayProject keeps its
            // previous value.
            if (_CurData == null) return;
            // Most handlers below read this field; it is null when the chosen catalogue or project
            // is absent, and then the grid's source becomes null too.
            _PositionDisplayProject = rbShowCataloguePositions.IsChecked ? _CurData.CurrentCatalogue : _CurData.CurrentProject;
            object positions = _PositionDisplayProject?.Positions;
            if (gvCataloguePositions.DataSource != positions)
                gvCataloguePositions.DataSource = positions;
            ((FillPrimitive)ssRootPositionsColorStrip.StatusBarElement.Children[1]).BackColor = rbShowCataloguePositions.IsChecked ? Globals.TheInstance.RootThemeColor : Globals.TheInstance.ProjectThemeColor;
            // Recounted after a possible rebind, because the row counts follow the new source.
            SetCataloguePositionsWinCaption();
        }

        private void rbShowCataloguePositions_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // The display is updated first, so the selection handler below reads the new list and
            // takes flag and product group sources from the new project.
            UpdatePositionDisplay();
            // Called directly so the detail fields and cost labels follow the new list; the
            // handler never reads its EventArgs, so null is passed.
            gvCataloguePositions_SelectionChanged(gvCataloguePositions, null);
        }

        private void SetCataloguePositionsWinCaption()
        {
            // Visible rows over all rows, as in the element windows.
            winRootPositions.Text = winRootPositions.Caption = String.Format(Resources.Title_RootPositions + " {0}/{1}",
                GridViewHelper.GetVisibleRowCount(gvCataloguePositions), gvCataloguePositions.Rows.Count);
        }

        private void gvCataloguePositions_SelectionChanged(object sender, EventArgs e)
        {
            // Until _initDone is set, selection events do nothing, and _rowSwitching is left
            // untouched.
            if (_initDone == false) return;

            // Stays true until the end of this handler, so
            // cbCatalogueElementPositionActive_ToggleStateChanged skips the control changes made
            // in between.
            _rowSwitching = true;
            // Rows without a bound Position are dropped, so the code below can read properties of
            // every item without null checks.
            List<Position> positions = gvCataloguePositions.GetSelectedRowsDataBoundItems<Position>().Where(p => p != null).ToList();
            // The cost box sums the whole selection, each position with the weight 1.
            UpdateRootPositionCalculation(positions);

            if (_PositionDisplayProject != null)
            {
                // The drop-down sources are set again on every selection so they follow the
                // project whose list is shown; they must be in place before SelectedValue is set
                // below.
                ddCataloguePositionFlag.DataSource = _PositionDisplayProject.Flags;
                ddCataloguePositionFlag.DisplayMember = "Name";
                ddCataloguePositionProductGroup.DataSource = _PositionDisplayProject.ProductGroups;
                ddCataloguePositionProductGroup.DisplayMember = "Name";
            }

            // pos is the grid's current position; with several rows selected the detail fields are
            // still cleared even though pos is set.
            Position pos = currentCataloguePosition;
            // Removes the local fore colour so the button text returns to its theme colour; it is
            // coloured again below only when the position has descriptions.
            btCataloguePositionDescription.ButtonElement.TextElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
            if (pos == null || positions.Count != 1)
            {
                tbRootPositionsText.Text = "";
                btCataloguePositionDescription.Enabled = false;
                miRootPositionAttributes.Enabled = false;
                // Several positions show a flag or product group only when they all share it.
                ddCataloguePositionFlag.SelectedValue = positions.Count > 0 && positions.Select(p => p.FlagRow).Distinct().Count() == 1 ? positions[0].FlagRow : null;
                // Example: two positions in product group A select A; if one of them has no group,
                // Distinct yields two values and the box is emptied.
                ddCataloguePositionProductGroup.SelectedValue = positions.Count > 0 && positions.Select(p => p.ProductGroup).Distinct().Count() == 1 ? positions[0].ProductGroup : null;
            }
            else
            {
                // A position without description shows an empty text box.
                tbRootPositionsText.Text = pos.Description ?? "";
                btCataloguePositionDescription.Enabled = true;
                miRootPositionAttributes.Enabled = true;
                ddCataloguePositionFlag.SelectedValue = pos.FlagRow;
                ddCataloguePositionProductGroup.SelectedValue = pos.ProductGroup;
                if (pos.DescriptionCount > 0)
                    btCataloguePositionDescription.ButtonElement.TextElement.ForeColor = Globals.TheInstance.RootThemeColor;

                // An open position dialog follows the current position; a hidden dialog is left as
                // it is.
                if (_elePosDialog != null && _elePosDialog.Visible) _elePosDialog.SwitchPosition(pos);
                // The description contents are switched only while this grid has focus.
                if (gvCataloguePositions.Focused) SetDescriptionContentsPosition(pos);
            }

            if (gvCataloguePositions.Focused && IsWindowVisible(winProperties))
            {
                // The properties window receives every selected bound item as QCDbItem; it is
                // filled only while it is visible and this grid has focus.
                elePropCtrl.SetObjects(gvCataloguePositions.SelectedRows.Select(r => r.DataBoundItem as QCDbItem).ToList(), _CurData);
            }
            _rowSwitching = false;
        }

        private void UpdateRootPositionCalculation(List<Position> positions)
        {
            // Costs appear only with a shown list, the price columns setting on and at least one
            // position; otherwise ShowPositionCosts receives null and clears the labels.
            bool show = _PositionDisplayProject != null && QuickCalcSettings.Default.MainFormShowPriceColums && positions.Count > 0;
            ShowPositionCosts(show ? _PositionDisplayProject : null, positions.Select(p => Tuple.Create(p, 1.0)),
                lRootPositionMLCalc, lRootPositionMLValue, lRootPositionOtherValue, lRootPositionWagesValue, lRootPositionPriceTotalValue);
            // The price group label is filled only for exactly one position with price groups in
            // use; a position without a current price set shows the default title.
            lRootPositionPriceGroup.Text = show && QuickCalcSettings.Default.App_UsePriceGroups && positions.Count == 1 ?
                (positions[0].CurrentPriceSet == null ? Resources.Title_Default : positions[0].CurrentPriceSet.ToString()) : "";
        }

        /// <summary>
        /// Sums the costs of positions, each weighted by its factor, into the labels of a cost box;
        /// the wage level is valued at the project's BML. Without a project the labels are cleared.
        /// </summary>
        private static void ShowPositionCosts(Project prj, IEnumerable<Tuple<Position, double>> positions, RadLabel mlCalc, RadLabel mlValue, RadLabel otherValue, RadLabel wagesValue, RadLabel totalValue)
        {
            // A null project clears all five labels; callers pass null to hide the costs.
            if (prj == null)
            {
                mlCalc.Text = mlValue.Text = otherValue.Text = wagesValue.Text = totalValue.Text = "";
                return;
            }
            // Four running sums, each position's values multiplied by its weight in Item2.
            double wageTime = 0, wageLevel = 0, other = 0, wages = 0;
            foreach (var p in positions)
            {
                // Example: one position with WageAvarage 0.5 and weight 2, plus one with 0.25 and
                // weight 4, gives a wage time of 0.5*2 + 0.25*4 = 2.000.
                wageTime += p.Item1.WageAvarage * p.Item2;
                wageLevel += p.Item1.WageAvarageInclAdd * p.Item2;
                other += p.Item1.PriceOtherInclAddTotal * p.Item2;
                wages += p.Item1.PriceForeignInclAddTotal * p.Item2;
            }
            // The wage time keeps three decimals; all money values below keep two, formatted in
            // the current culture.
            mlCalc.Text = wageTime.ToString("N3");
            // Only the wage level is valued at BML: a wage level of 2 at a BML of 45 shows 90.00.
            mlValue.Text = (wageLevel * prj.BML).ToString("N2");
            otherValue.Text = other.ToString("N2");
            wagesValue.Text = wages.ToString("N2");
            // The total adds the valued wage level, wages and other costs, e.g. 90 + 10 + 5 =
            // 105.00; the wage time itself is not part of it.
            totalValue.Text = (wageLevel * prj.BML + wages + other).ToString("N2");
        }

        /// <summary>
        /// Filters the positions window to the positions the given elements use.
        /// </summary>
        private void Positions_SetFilterFromElementPositions(List<Element> elements)
        {
            // The search box is emptied first: its handler rebuilds the filter from its text.
            if (tbRootPositionSearch.Text.Length > 0) tbRootPositionSearch.Clear();
            // The child descriptors are joined with Or, so a row passes when its number equals any
            // collected number.
            var filter = new CompositeFilterDescriptor { PropertyName = "PositionNumber", LogicalOperator = FilterLogicalOperator.Or };
            // Null elements and links without a position or number are skipped, and Distinct keeps
            // one descriptor per number even when several elements share a position.
            foreach (string number in elements.Where(el => el != null).SelectMany(el => el.ElementPositions).Select(ep => ep.Position?.PositionNumber).Where(n => n != null).Distinct())
            {
                filter.FilterDescriptors.Add(new FilterDescriptor("PositionNumber", FilterOperator.IsEqualTo, number));
            }
            // Clearing first replaces any earlier filter, including an earlier used-only filter.
            gvCataloguePositions.FilterDescriptors.Clear();
            gvCataloguePositions.FilterDescriptors.Add(filter);
            // The caption recounts visible rows after the filter applies.
            SetCataloguePositionsWinCaption();
        }

        private void miRootPositionAttributes_Click(object sender, EventArgs e)
        {
            // Each menu handler first passes its own index to SetSplitButton for
            // btCataloguePositionAttributes; the indices 0 to 5 differ per item.
            UIInitializations.SetSplitButton(btCataloguePositionAttributes, 0);
            if (currentCataloguePosition == null) return;
            ShowPositionDialog(currentCataloguePosition);
        }

        private void ShowPositionDialog(Position pos)
        {
            // Called before _elePosDialog is used, since the next lines read that field directly.
            GetElePosDialog();
            _elePosDialog.SwitchPosition(pos);
            // Shown modeless, so the selection handler can switch the dialog to other positions
            // while it stays open.
            _elePosDialog.Show();
            _elePosDialog.Focus();
        }

        private void miRootPositionsDeleteUnused_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btCataloguePositionAttributes, 4);
            // Runs only when CheckCurData accepts the catalogue as current data.
            if (!CheckCurData(ProjectTypes.Catalogue)) return;

            Project cat = _CurData.CurrentCatalogue;
            // Counts positions whose ID appears in no element position of the catalogue; 10
            // positions of which 7 are linked give 3.
            int unused = cat.Positions.Count(p => cat.ElementPositions.All(ep => ep.Position_PositionID != p.PositionID));
            // With nothing unused, no question is asked.
            if (unused == 0) return;
            // Button2 makes No the default answer.
            if (RadMessageBox.Show(CheckForeGround(), string.Format(Resources.Text_ReallyDeleteMultiple, unused), Resources.Title_Delete,
                MessageBoxButtons.YesNo, RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            // The wait cursor stays until the grid and caption are refreshed below.
            Cursor = Globals.QCWaitCursor;
            // A catalogue keeps its unused positions unless this is forced.
            cat.DeleteUnusedPositions(_CurData, true);
            gvCataloguePositions.RefreshKeepScrollPos();
            SetCataloguePositionsWinCaption();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// A new position of the shown list, numbered as the user asks, opened in the position
        /// dialog. Its OK stores it; its Cancel takes a position without name or unit out again.
        /// </summary>
        private void miRootPositionNew_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btCataloguePositionAttributes, 1);
            // A shown list is needed, since AskFreePositionNumber checks its numbers for
            // duplicates.
            if (_PositionDisplayProject == null) return;
            string number = AskFreePositionNumber(Resources.Title_LBPosNumber, Resources.Text_NewLBPosNr, "", "");
            if (number == null) return;

            Position pos = new Position { PositionNumber = number };
            // The project is set before the position joins the collection.
            pos.SetProject(_PositionDisplayProject);
            _PositionDisplayProject.Positions.Add(pos);
            // Making the new position current moves the grid to it before the dialog opens on it.
            currentCataloguePosition = pos;
            SetCataloguePositionsWinCaption();
            ShowPositionDialog(pos);
        }

        private void miRootPositionDuplicate_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btCataloguePositionAttributes, 2);
            Position pos = currentCataloguePosition;
            if (pos == null) return;
            // The original's number is offered as the starting text; since it already exists, it
            // must be changed or it is refused.
            string number = AskFreePositionNumber(Resources.Title_LBPosNumber, Resources.Text_NewLBPosNr, pos.PositionNumber, "");
            if (number == null) return;
            // The copy gets its own prices, descriptions and images.
            currentCataloguePosition = pos.FindOrClone(_PositionDisplayProject, _CurData, duplicate: true, newPosNumber: number);
            SetCataloguePositionsWinCaption();
        }

        /// <summary>
        /// Deletes the selected positions after a question; those that an element uses stay.
        /// </summary>
        private void miRootPositionDelete_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btCataloguePositionAttributes, 3);
            // Null bound items are not filtered out here.
            List<Position> positions = gvCataloguePositions.GetSelectedRowsDataBoundItems<Position>();
            if (_PositionDisplayProject == null || positions.Count == 0) return;
            if (RadMessageBox.Show(CheckForeGround(), string.Format(Resources.Text_ReallyDeleteMultiple, positions.Count), Resources.Title_Delete,
                MessageBoxButtons.YesNo, RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            // Positions used by an element are listed in one message, one line each, and then
            // dropped from the deletion.
            List<Position> used = positions.Where(p => p.UsageCount > 0).ToList();
            if (used.Count > 0)
                RadMessageBox.Show(CheckForeGround(), string.Join(Environment.NewLine, used.Select(p => string.Format(Resources.Text_PositionInElementCantDelete, p))),
                    Resources.Title_Delete, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            // If every selected position is in use, the list below is empty.
            positions = positions.Except(used).ToList();

            // Price sets go before their positions, as when unused positions are deleted.
            Project prj = _PositionDisplayProject;
            // Collects the price sets that belong to any position about to be deleted.
            List<PriceSet> priceSets = prj.PriceSets.Where(ps => positions.Contains(ps.Position)).ToList();
            // Removal from the project's collections comes first, then from the database.
            prj.PriceSets.RemoveRange(priceSets);
            prj.Positions.RemoveRange(positions);
            _CurData.RemoveEntitiesFromDb(priceSets);
            _CurData.RemoveEntitiesFromDb(positions);
            gvCataloguePositions.RefreshKeepScrollPos();
            SetCataloguePositionsWinCaption();
        }

        /// <summary>
        /// The positions report of the catalogue in the preview, which the demo does not print.
        /// </summary>
        private void miRootPositionPrint_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btCataloguePositionAttributes, 5);
            if (!CheckCurData(ProjectTypes.Catalogue)) return;
            PreviewDlg previewDlg = new PreviewDlg(_CurData, false);
            // Loads the report file by name into the preview.
            previewDlg.LoadReport("Root_Positions.trdx");
            // Shown modal over the foreground window.
            previewDlg.ShowDialog(CheckForeGround());
        }

        /// <summary>
        /// Gives the current position another number; the element positions show it at once.
        /// </summary>
        private void btRootPositionChangePosNr_Click(object sender, EventArgs e)
        {
            Position pos = currentCataloguePosition;
            if (pos == null) return;
            // The info line tells how many elements use the position, since they all show the new
            // number.
            string number = AskFreePositionNumber(Resources.Title_Rename, Resources.Text_Rename, pos.PositionNumber, string.Format(Resources.Text_PosUsedInElementCount, pos.UsageCount));
            if (number == null) return;

            // Changed in memory first; the save then writes only the PositionNumber value, which
            // the lambda lists in a partial entity.
            pos.PositionNumber = number;
            _CurData.SaveEntityValueChange(pos, _PositionDisplayProject, c => new Position { PositionNumber = number });
            // Three grids repaint because the element position grids show the number of the
            // position as well.
            gvCataloguePositions.InvalidateSelectedRows();
            gvCatalogueElementPositions.InvalidateVisibleRows();
            gvProjectElementPositions.InvalidateVisibleRows();
        }

        /// <summary>
        /// Asks for a position number, upper-cased as the imports store numbers. A number that the
        /// shown list already holds, in any case, is refused. Null when cancelled or refused.
        /// </summary>
        private string AskFreePositionNumber(string caption, string prompt, string number, string info)
        {
            InputDialog dlg = new InputDialog(caption, prompt, number, info, 40);
            if (dlg.ShowDialog(CheckForeGround()) != DialogResult.OK) return null;
            // Upper-cased, so an entry of "a1" becomes "A1".
            number = dlg.Value.ToUpper();
            // The check includes the position being renamed, so confirming its current number is
            // refused as well.
            if (_PositionDisplayProject.Positions.Any(p => string.Equals(p.PositionNumber, number, StringComparison.OrdinalIgnoreCase)))
            {
                RadMessageBox.Show(CheckForeGround(), string.Format(Resources.Text_CantChangeLBPosNrUse, number), Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return null;
            }
            return number;
        }

        /// <summary>
        /// Filters the positions to those that elements of the shown catalogue or project use, or
        /// shows all again.
        /// </summary>
        private void miPositionsShowUsedOnly_Click(object sender, EventArgs e)
        {
            if (_PositionDisplayProject == null) return;
            // The menu item keeps its own check state and toggles it on each click.
            miPositionsShowUsedOnly.IsChecked = !miPositionsShowUsedOnly.IsChecked;
            if (miPositionsShowUsedOnly.IsChecked)
            {
                // Uses every element of the shown list; the filter method also empties the search
                // box.
                Positions_SetFilterFromElementPositions(_PositionDisplayProject.Elements.ToList());
                return;
            }
            // Clearing removes every filter descriptor of the grid, not only the used-only one.
            gvCataloguePositions.FilterDescriptors.Clear();
            SetCataloguePositionsWinCaption();
        }

        private void miRootPositionGroupToggle_Click(object sender, EventArgs e)
        {
            // Any existing group descriptor counts as grouped, so a click removes all grouping;
            // otherwise one group on LBPosGroup, ascending, is added.
            bool grouped = gvCataloguePositions.GroupDescriptors.Count > 0;
            gvCataloguePositions.GroupDescriptors.Clear();
            if (!grouped)
            {
                GroupDescriptor descriptor = new GroupDescriptor();
                descriptor.GroupNames.Add("LBPosGroup", ListSortDirection.Ascending);
                gvCataloguePositions.GroupDescriptors.Add(descriptor);
            }
            // Regrouping can move the current row, so it is scrolled into view again.
            GridViewRowEnsureVisibility(gvCataloguePositions.CurrentRow);
        }

        private void miRootPositionGroupingCollapseAll_Click(object sender, EventArgs e)
        {
            gvCataloguePositions.MasterTemplate.CollapseAllGroups();
            // Collapsing can hide the current row inside a group, hence the call to make it
            // visible.
            GridViewRowEnsureVisibility(gvCataloguePositions.CurrentRow);
        }

        private void miRootPositionGroupingExpandAll_Click(object sender, EventArgs e)
        {
            gvCataloguePositions.MasterTemplate.ExpandAllGroups();
            GridViewRowEnsureVisibility(gvCataloguePositions.CurrentRow);
        }

        private void miRootPositionFilterInRoot_Click(object sender, EventArgs e)
        {
            // The element search gets "#" plus the number; with no current position the text is
            // "#" alone.
            tbRootElementSearch.Text = "#" + currentCataloguePosition?.PositionNumber;
        }

        private void miRootPositionFilterInProject_Click(object sender, EventArgs e)
        {
            // Same as the catalogue search, but sets the project's element search box.
            tbProjectElementSearch.Text = "#" + currentCataloguePosition?.PositionNumber;
        }

        private void btCataloguePositionDescription_Click(object sender, EventArgs e)
        {
            if (currentCataloguePosition == null) return;
            // Created once and reused; later clicks only switch its row and show it again.
            if (_descDialog == null)
                _descDialog = new DescriptionEditDlg(_CurData);
            // A Position is assigned to the dialog's CurrentElementPositionRow property.
            _descDialog.CurrentElementPositionRow = currentCataloguePosition;
            _descDialog.Visible = true;
            _descDialog.Focus();
        }

        private void ddCataloguePositionFlag_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Only a choice the user makes is saved, as for the elements' flag.
            if (ddCataloguePositionFlag.Focused)
                SetPositionsFlag(ddCataloguePositionFlag.SelectedItem?.DataBoundItem as Flag);
        }

        private void btCataloguePositionClearFlag_Click(object sender, EventArgs e)
        {
            // Clears the flag of all selected positions, then empties the box.
            SetPositionsFlag(null);
            // Set after saving; the drop-down's handler saves only while the drop-down has focus.
            ddCataloguePositionFlag.SelectedValue = null;
        }

        private void ddCataloguePositionProductGroup_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // As with the flag, only a choice made while the drop-down has focus is saved.
            if (ddCataloguePositionProductGroup.Focused)
                SetPositionsProductGroup(ddCataloguePositionProductGroup.SelectedItem?.DataBoundItem as ProductGroup);
        }

        private void btCataloguePositionClearProductGroup_Click(object sender, EventArgs e)
        {
            SetPositionsProductGroup(null);
            ddCataloguePositionProductGroup.SelectedValue = null;
        }

        private void SetPositionsFlag(Flag flag)
        {
            // The change is applied to each position in memory, then saved once for the whole
            // list.
            ChangeSelectedPositions(p => p.SetFlag(flag), positions => _CurData.SavePositionFlags(flag, positions, _PositionDisplayProject));
        }

        private void SetPositionsProductGroup(ProductGroup group)
        {
            ChangeSelectedPositions(p => p.SetProductGroup(group), positions => _CurData.SavePositionProductGroups(group, positions, _PositionDisplayProject));
        }

        private void ChangeSelectedPositions(Action<Position> change, Action<List<Position>> save)
        {
            // Every selected row's bound Position is changed; null items are not filtered out.
            List<Position> positions = gvCataloguePositions.GetSelectedRowsDataBoundItems<Position>();
            positions.ForEach(change);
            save(positions);
            gvCataloguePositions.InvalidateSelectedRows();
        }

        private void cbCataloguePositionsSynchronize_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Mirrors the check box into the settings object each time it toggles.
            Properties.QuickCalcSettings.Default.MainFormSyncCatPositions = cbCataloguePositionsSynchronize.Checked;
        }

        #endregion

        #region Positions of the catalogue element

        private void SetCatalogueElementPositionWinCaption()
        {
            // The title receives the row count and the number of inactive links; without a current
            // element the second value is null.
            winRootElementPositions.Caption = winRootElementPositions.Text =
                string.Format(Resources.Title_RootElementPositions, gvCatalogueElementPositions.Rows.Count, currentCatalogueElement?.ElementPositions.Count(ep => ep.IsInActive));
            // Every caption update also recomputes the element's cost box.
            UpdateRootElementPositionCalculation();
        }

        private void UpdateRootElementPositionCalculation()
        {
            // Links without a position are skipped, so the cost sums never read a null position.
            List<ElementHasPosition> links = gvCatalogueElementPositions.GetSelectedRowsDataBoundItems<ElementHasPosition>().Where(ep => ep?.Position != null).ToList();
            bool show = _CurData?.CurrentCatalogue != null && QuickCalcSettings.Default.MainFormShowPriceColums && links.Count > 0;
            // Each position is weighted by its link factor and always valued at the catalogue's
            // BML.
            ShowPositionCosts(show ? _CurData.CurrentCatalogue : null, links.Select(ep => Tuple.Create(ep.Position, ep.Factor)),
                lRootElementPositionMLCalc, lRootElementPositionMLValue, lRootElementPositionOtherValue, lRootElementPositionWagesValue, lRootElementPositionPriceTotalValue);
            lRootElementPositionPriceGroup.Text = show && QuickCalcSettings.Default.App_UsePriceGroups && links.Count == 1 ?
                (links[0].Position.CurrentPriceSet == null ? Resources.Title_Default : links[0].Position.CurrentPriceSet.ToString()) : "";
        }

        private void btRootElementPositionFactor_Click(object sender, EventArgs e)
        {
            ElementHasPosition elePos = currentCatalogueElementPosition;
            if (elePos == null) return;

            List<ElementHasPosition> rows = gvCatalogueElementPositions.GetSelectedRowsDataBoundItems<ElementHasPosition>();
            // One position starts from its formula; several start from "1" after a question.
            bool single = rows.Count == 1;
            // Example: a single link with factor 2.5 and no formula starts from "2.5", written in
            // the current culture.
            string factorString = single ? (string.IsNullOrWhiteSpace(elePos.FactorString) ? elePos.Factor.ToString() : elePos.FactorString) : "1";
            // The dialog is built before the question and always gets the element of the current
            // link.
            CalcMassDlg calcDlg = new CalcMassDlg(elePos.Element, _CurData.CurrentCatalogue, _CurData, factorString, true)
            {
                InfoString = single ? elePos.Position.Name + " - [" + elePos.Position.Unit + "]" : Resources.Text_MultipleSelection,
                CalcUnit = single ? elePos.Position.Unit : "*"
            };
            // A single link is handed to the dialog; for several, answering No returns before the
            // dialog is shown.
            if (single)
                calcDlg.SetCalcItem(elePos);
            else if (RadMessageBox.Show(CheckForeGround(), string.Format(Resources.Text_ReallyChangeMultipleElements, rows.Count), Resources.Title_Info, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
                return;
            if (calcDlg.ShowDialog(CheckForeGround()) != DialogResult.OK) return;

            // The same value and formula go to every selected link.
            DbOps.ChangeElementPositionsFactor(rows, calcDlg.ResultValue, calcDlg.CalcString, _CurData);
            gvCatalogueElements.InvalidateSelectedRows();
            gvCatalogueElementPositions.RefreshKeepScrollPos();
            // The selection handler is run so the detail fields read the new factors.
            gvCatalogueElementPositionsSelectionChangedHandler.Invoke(gvCatalogueElementPositions, null);
        }

        private void tbRootElementPositionFactor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ElementHasPosition elePos = currentCatalogueElementPosition;
            if (elePos == null) return;
            // PropertyChanged fires for any property; nothing is saved unless value or formula
            // really differ, which also skips values filled in from the selection.
            if (elePos.Factor == tbRootElementPositionFactor.Value && elePos.FactorString == tbRootElementPositionFactor.CalcString) return;

            DbOps.ChangeElementPositionsFactor(new List<ElementHasPosition> { elePos }, tbRootElementPositionFactor.Value, tbRootElementPositionFactor.CalcString, _CurData);
            gvCatalogueElementPositions.InvalidateSelectedRows();
            gvCatalogueElements.InvalidateSelectedRows();
            UpdateRootElementPositionCalculation();
        }

        private void tbRootElementPositionFactor_KeyUp(object sender, KeyEventArgs e)
        {
            // Return, Up and Down move focus back to the grid.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                gvCatalogueElementPositions.Focus();
            // Up and down move on in the grid, as in the project's positions.
            if (e.KeyCode == Keys.Up) SendKeys.Send("{UP}");
            if (e.KeyCode == Keys.Down) SendKeys.Send("{DOWN}");
        }

        private void tbRootElementPositionLongText_Leave(object sender, EventArgs e)
        {
            ElementHasPosition elePos = currentCatalogueElementPosition;
            // Nothing is saved when the text is unchanged or there is no position.
            if (elePos?.Position == null || elePos.Position.Description == tbRootElementPositionLongText.Text) return;
            Cursor = Globals.QCWaitCursor;
            DbOps.ChangeElementPositionDescription(elePos, tbRootElementPositionLongText.Text, _CurData);
            Cursor = Cursors.Default;
        }

        private void btRootElementPositionDelete_Click(object sender, EventArgs e)
        {
            List<ElementHasPosition> rows = gvCatalogueElementPositions.GetSelectedRowsDataBoundItems<ElementHasPosition>();
            if (currentCatalogueElementPosition == null || rows.Count == 0) return;

            // A single link names its position in the question; several are counted.
            string question = rows.Count == 1 ? string.Format(Resources.Text_ReallyDelete, currentCatalogueElementPosition.Position.Name) : string.Format(Resources.Text_ReallyDeleteMultiple, rows.Count);
            if (RadMessageBox.Show(CheckForeGround(), question, Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            // The following row is remembered before deleting, so the selection can move on
            // afterwards.
            ElementHasPosition next = gvCatalogueElementPositions.GetRowAfterCurrent(true)?.DataBoundItem as ElementHasPosition;
            DbOps.DeleteElementPositions(rows, _CurData);
            gvCatalogueElements.InvalidateSelectedRows();
            gvCatalogueElementPositions.RefreshKeepScrollPos();
            gvCatalogueElementPositionsSelectionChangedHandler.Invoke(gvCatalogueElementPositions, null);
            // Set after the refresh; it is null when the deleted rows had no row after them.
            currentCatalogueElementPosition = next;
        }

        /// <summary>
        /// Puts the position chosen in the positions window in place of the current one.
        /// </summary>
        private void btRootElementPositionReplace_Click(object sender, EventArgs e)
        {
            ElementHasPosition elePos = currentCatalogueElementPosition;
            Position newPos = currentCataloguePosition;
            // Replacing needs exactly one selected link and a current position in the positions
            // window.
            if (currentCatalogueElement == null || elePos == null || newPos == null || gvCatalogueElementPositions.SelectedRows.Count != 1) return;
            if (currentCatalogueElement.IsLocked)
            {
                RadMessageBox.Show(CheckForeGround(), Resources.Text_ElementLocked, Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }
            if (RadMessageBox.Show(CheckForeGround(), string.Format(Resources.Text_ReplaceQuestion, elePos.Position.Name, newPos.Name), Resources.Title_Replace,
                MessageBoxButtons.YesNo, RadMessageIcon.Question) != DialogResult.Yes) return;

            // A project position shown in the positions window is taken over into the catalogue.
            elePos.SetPosition(newPos.FindOrClone(_CurData.CurrentCatalogue, _CurData));
            // The link is saved first; the element is then marked and saved only when its
            // documentation flag actually changes.
            _CurData.UpdateEntityInDb(elePos, _CurData.CurrentCatalogue);
            if (!currentCatalogueElement.DocumentationNeedsUpdate)
            {
                currentCatalogueElement.DocumentationNeedsUpdate = true;
                _CurData.UpdateEntityInDb(currentCatalogueElement, null);
            }
            gvCatalogueElementPositions.InvalidateSelectedRows();
            gvCatalogueElements.InvalidateSelectedRows();
            currentCatalogueElementPosition = elePos;
            gvCatalogueElementPositions.Focus();
        }

        private void btRootElementPositionInsertFromRootPositions_Click(object sender, EventArgs e)
        {
            // The new links go in at the current link's SortIndex, or 0 when there is none.
            AddRootPositionsToRootElement(gvCataloguePositions.GetSelectedRowsDataBoundItems<Position>(), currentCatalogueElementPosition?.SortIndex ?? 0);
        }

        /// <summary>
        /// Links positions to the current catalogue element at insertIndex (0 appends), each with
        /// the factor 1. Positions of the project are taken over into the catalogue.
        /// </summary>
        private void AddRootPositionsToRootElement(List<Position> positions, int insertIndex)
        {
            Element ele = currentCatalogueElement;
            if (ele == null || positions.Count == 0) return;
            if (ele.IsLocked)
            {
                RadMessageBox.Show(CheckForeGround(), Resources.Text_ElementLocked, Resources.Title_Info, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            ElementHasPosition newItem = null;
            // Null positions are skipped.
            foreach (Position pos in positions.Where(p => p != null))
            {
                newItem = new ElementHasPosition();
                // Each new link gets its project, element, factor 1 and position, and joins both
                // the element's and the project's collections before it is stored and moved.
                newItem.SetProject(ele.Project);
                newItem.SetElement(ele);
                newItem.Factor = 1;
                newItem.FactorString = "1";
                newItem.SetPosition(pos.FindOrClone(ele.Project, _CurData));
                ele.ElementPositions.Add(newItem);
                ele.Project.ElementPositions.Add(newItem);
                _CurData.AddEntityToDb(newItem, null);
                newItem.MoveToIndex(insertIndex, _CurData);
            }
            if (!ele.DocumentationNeedsUpdate)
            {
                ele.DocumentationNeedsUpdate = true;
                // Saves only the DocumentationNeedsUpdate value.
                _CurData.SaveEntityValueChange(ele, ele.Project, c => new Element() { DocumentationNeedsUpdate = true }, true);
            }

            gvCatalogueElementPositions.RefreshKeepScrollPos();
            // The element selection handler is run so the detail fields follow the new links.
            gvCatalogueElementsSelectionChangedHandler.Invoke(gvCatalogueElements, null);
            // The last inserted link becomes current; with no valid position nothing changes.
            if (newItem != null) currentCatalogueElementPosition = newItem;
            gvCatalogueElements.InvalidateSelectedRows();
            gvCatalogueElementPositions.Focus();
        }

        private void MoveCurrentCatalogueElementPosition(int step)
        {
            ElementHasPosition item = currentCatalogueElementPosition;
            if (item == null) return;
            // The update is bracketed so the grid keeps its scroll position while rows are
            // renumbered.
            gvCatalogueElementPositions.BeginUpdateKeepScrollPos();
            // The target index is the current SortIndex plus step: -1 moves up, 1 moves down.
            DbOps.MoveElementPositionToNewIndex(item, item.SortIndex + step, _CurData);
            gvCatalogueElementPositions.EndUpdateKeepScrollPos(true);
            // The moved link is selected again after the redraw.
            currentCatalogueElementPosition = item;
        }

        private void btRootElementPositionMoveUp_Click(object sender, EventArgs e)
        {
            MoveCurrentCatalogueElementPosition(-1);
        }

        private void btRootElementPositionMoveDown_Click(object sender, EventArgs e)
        {
            MoveCurrentCatalogueElementPosition(1);
        }

        private void cbCatalogueElementPositionActive_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // The selection handler sets the box while it fills the controls; that is no change.
            if (_rowSwitching || currentCatalogueElement == null || currentCatalogueElement.IsLocked) return;

            bool posInactive = !cbCatalogueElementPositionActive.Checked;
            List<ElementHasPosition> links = gvCatalogueElementPositions.GetSelectedRowsDataBoundItems<ElementHasPosition>();
            // An unchecked box makes every selected link inactive, a checked box active.
            links.ForEach(ep => ep.IsInActive = posInactive);
            // Saves only the PosInActive value of the links.
            _CurData.SaveEntitiesValueChange(links, _CurData.CurrentCatalogue, c => new ElementHasPosition { PosInActive = posInactive });

            // All visible rows repaint, then the element row and the cost box.
            gvCatalogueElementPositions.InvalidateVisibleRows();
            gvCatalogueElements.InvalidateSelectedRows();
            UpdateRootElementPositionCalculation();
        }

        private void btElePosCatShowHidden_Click(object sender, EventArgs e)
        {
            // Removing every filter shows the hidden rows again, and the button hides itself.
            gvCatalogueElementPositions.FilterDescriptors.Clear();
            btElePosCatShowHidden.Visible = false;
        }

        /// <summary>
        /// F4 and F5 take the factor of the position above or below, Del deletes, as in the
        /// project's positions.
        /// </summary>
        private void gvRootElementPositions_KeyUp(object sender, KeyEventArgs e)
        {
            if (gvCatalogueElementPositions.CurrentRow == null || currentCatalogueElementPosition == null) return;

            if (e.KeyCode == Keys.Delete)
            {
                if (gvCatalogueElementPositions.Focused) btRootElementPositionDelete_Click(null, null);
                return;
            }
            // F4 reads the row above, any other key the row below; keys other than F4 and F5
            // return at the next check.
            int from = gvCatalogueElementPositions.CurrentRow.Index + (e.KeyCode == Keys.F4 ? -1 : 1);
            // Example: the first row with F4 gives -1, and the last row with F5 gives the row
            // count; both return without change.
            if ((e.KeyCode != Keys.F4 && e.KeyCode != Keys.F5) || from < 0 || from >= gvCatalogueElementPositions.ChildRows.Count) return;

            if (gvCatalogueElementPositions.ChildRows[from].DataBoundItem is ElementHasPosition elepos)
            {
                // Both the factor and its formula are copied to the current link.
                DbOps.ChangeElementPositionsFactor(new List<ElementHasPosition> { currentCatalogueElementPosition }, elepos.Factor, elepos.FactorString, _CurData);
                gvCatalogueElementPositions.InvalidateSelectedRows();
                gvCatalogueElements.InvalidateSelectedRows();
            }
        }

        #endregion
    }
}
