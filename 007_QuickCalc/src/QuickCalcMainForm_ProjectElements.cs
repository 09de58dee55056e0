/*
 * Provides the main form's handlers for the project-elements grid. They change the element group
 * of selected rows, open a reusable description window and copy selected names into the
 * root-element search box. They also clear the documentation flag, group and sort the grid, move
 * the current element to a new sort position, edit its note and optional flag, and add cloned root
 * elements to the project. Most handlers first confirm through CheckCurData that a project is
 * loaded, then act on currentProjectElement or on the grid's selected rows. They persist through
 * _CurData, then refresh the grid and re-run the selection-changed handler so the detail controls
 * match the data. Every move command goes through MoveCurrentProjectElement, which saves the
 * scroll position before the database update and restores it afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    public partial class QuickCalcMainForm : RadRibbonForm
    {
        #region ProjectElement methods 
        private void btProjectElementChangeElementGroup_Click(object sender, System.EventArgs e)
        {
            UIInitializations.SetSplitButton(this.btProjectElementEdit, 1);

            if (!this.CheckCurData(ProjectTypes.Project)) return;

            // The group chooser is built for the current project; double-clicking a group closes
            // it as a choice.
            EntityEditDlg_ElementGroup dlg = new EntityEditDlg_ElementGroup(this._CurData, this._CurData.CurrentProject);
            dlg.ExitOnDoubleClick = true;

            if (dlg.ShowDialog(this.CheckForeGround()) == DialogResult.OK)
            {
                // The selected rows are read only after the dialog closes, so the new group goes
                // to whatever is selected at that moment.
                List<Element> selectedElements = this.gvProjectElements.GetSelectedRowsDataBoundItems<Element>();
                // The dialog can return OK with no group chosen; in that case nothing is saved or
                // changed.
                if (dlg.SelectedEntity == null) return;

                // One call persists the group for all selected elements. The loop below then
                // mirrors it onto the in-memory objects so the grid shows the change without
                // reloading.
                this._CurData.SaveElementElementGroup(dlg.SelectedEntity, selectedElements, this._CurData.CurrentProject);

                foreach (Element el in selectedElements)
                {
                    if (el != null) el.SetElementGroup(dlg.SelectedEntity);
                }

                // A grouped grid needs a full refresh, because a changed group can move rows
                // between group headers. An ungrouped grid only needs the selected rows repainted.
                this.gvProjectElements.TableElement.Update(GridUINotifyAction.DataChanged);
                if (this.gvProjectElements.GroupDescriptors.Count > 0) this.gvProjectElements.RefreshKeepScrollPos();
                else this.gvProjectElements.InvalidateSelectedRows();

                // Null arguments are enough to make the selection handler reload the detail
                // controls for the changed rows.
                this.gvProjectElements_SelectionChanged(null, null);
            }
            this.gvProjectElements.Focus();
        }

        private void btProjectElementDescriptions_Click(object sender, System.EventArgs e)
        {
            // The description window is created once and kept in _descDialog. Later clicks reuse
            // it and only point it at the current element. It is shown modelessly, so the main
            // form stays usable while it is open.
            if (!this.CheckCurData(ProjectTypes.Project)) return;

            // Init window
            if (this._descDialog == null)
            {
                this._descDialog = new DescriptionEditDlg(_CurData);
            }

            this._descDialog.CurrentElementRow = this.currentProjectElement;
            this._descDialog.Visible = true;
            this._descDialog.Focus();
        }

        /// <summary>
        /// Fills the root-element search box with each selected element's Name in double quotes,
        /// separated by spaces. For example, two rows named Wall and Door give "Wall" "Door".
        /// Holding Ctrl hands the work to the variant that uses NameColumn instead.
        /// </summary>
        private void miProjectElementSync_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            if (Control.ModifierKeys == Keys.Control)
            {
                this.miProjectElementSyncWOVariables_Click(null, null);
                return;
            }

            // A current element is required even though the names come from all selected rows.
            if (this.currentProjectElement == null) return;

            string results = "";
            foreach (var item in this.gvProjectElements.SelectedRows)
            {
                results += "\"" + (item.DataBoundItem as Element).Name + "\" ";
            }
            // TrimEnd drops the single space left after the last quoted name.
            this.tbRootElementSearch.Text = results.TrimEnd(' ');

            // The first catalogue row is selected only when the filtered catalogue grid has any
            // rows.
            if (this.gvCatalogueElements.ChildRows.Count > 0)
            {
                this.gvCatalogueElements.SelectIndex(0);
            }
            this.gvProjectElements.Focus();
        }

        /// <summary>
        /// Works like the plain sync, but writes each selected element's NameColumn wrapped in
        /// single quotes. For example, 'A' 'B'.
        /// </summary>
        private void miProjectElementSyncWOVariables_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;

            if (this.currentProjectElement == null) return;

            string results = "";
            foreach (var item in this.gvProjectElements.SelectedRows)
            {
                results += "'" + (item.DataBoundItem as Element).NameColumn + "' ";
            }
            this.tbRootElementSearch.Text = results.TrimEnd(' ');

            if (this.gvCatalogueElements.ChildRows.Count > 0)
            {
                this.gvCatalogueElements.SelectIndex(0);
            }
            this.gvProjectElements.Focus();
        }

        private void btProjectElementDescriptionUpdated_Click(object sender, System.EventArgs e)
        {
            // Clears DocumentationNeedsUpdate on every selected element in memory. It then writes
            // the same change to the database in one UPDATE, limited to the current project.
            if (!this.CheckCurData(ProjectTypes.Project)) return;

            List<Element> selected = this.gvProjectElements.GetSelectedRowsDataBoundItems<Element>();
            foreach (Element el in selected)
            {
                if (el != null) el.DocumentationNeedsUpdate = false;
            }

            // The IN list is built from the selected ElementIDs, each in single quotes and joined
            // by commas. For example, two elements give IN ('id1','id2').
            string s = string.Format("UPDATE Elements SET DocumentationNeedsUpdate=0 WHERE ProjectID='{0}' AND ElementID IN ({1})",
                this._CurData.CurrentProject.ProjectID,
                string.Join(",", (from el in selected select "'" + el.ElementID.ToString() + "'").ToList()));
            this._CurData.ExecuteSQL(s);

            // The rows are repainted and the selection handler re-run so the flag's display
            // updates for the selected rows.
            this.gvProjectElements.InvalidateSelectedRows();
            this.gvProjectElementsSelectionChangedHandler(null, null);
        }

        /// <summary>
        /// Runs before the grouping menu opens and sets its check marks from the grid's current
        /// group descriptors. Menu items are matched by their Text against the two toggle items.
        /// Each item is checked only if a descriptor with exactly "Category ASC" or "GroupID ASC"
        /// exists.
        /// </summary>
        private void btProjectElementGrouping_DropDownOpening(object sender, System.EventArgs e)
        {
            foreach (RadMenuItem item in this.btProjectElementGrouping.Items)
            {
                if (item.Text == this.miProjectElementGroupToggleCategory.Text)
                {
                    if (this.gvProjectElements.GroupDescriptors.Where(gd => gd.Expression == ("Category ASC")).Count() > 0) item.IsChecked = true;
                    else item.IsChecked = false;
                }
                if (item.Text == this.miProjectElementGroupToggleGroup.Text)
                {
                    if (this.gvProjectElements.GroupDescriptors.Where(gd => gd.Expression == ("GroupID ASC")).Count() > 0) item.IsChecked = true;
                    else item.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// groupMode is 0 for no grouping, 1 for grouping by GroupID and 2 for grouping by
        /// Category. The mode is stored in the user settings before the grid is changed.
        /// </summary>
        private void ToggleProjectElementsGrouping(int groupMode)
        {
            if (this._CurData.CurrentProject == null) return;
            Properties.QuickCalcSettings.Default.GridViewProjectElementsGrouped = groupMode; // 0 , 1 or 2
            // Clearing first means at most one grouping is active; mode 0 stops here with the grid
            // ungrouped.
            this.gvProjectElements.GroupDescriptors.Clear();
            if (groupMode == 1) this.gvProjectElements.GroupDescriptors.Expression = "GroupID ASC";
            else if (groupMode == 2) this.gvProjectElements.GroupDescriptors.Expression = "Category ASC";
            // Regrouping can move or collapse the current row, so it is scrolled back into view.
            GridViewRowEnsureVisibility(this.gvProjectElements.CurrentRow);
            this.gvProjectElements.Focus();
        }

        private void btProjectElementGrouping_Click(object sender, System.EventArgs e)
        {
            // Acts as a toggle: any active grouping turns grouping off, and no grouping turns on
            // grouping by GroupID.
            if (this.gvProjectElements.GroupDescriptors.Count > 0) ToggleProjectElementsGrouping(0);
            else ToggleProjectElementsGrouping(1);
        }

        private void miProjectElementGroupCollapseAll_Click(object sender, System.EventArgs e)
        {
            // Collapsing can hide the current row, so the grid scrolls back to it afterwards.
            this.gvProjectElements.MasterTemplate.CollapseAllGroups();
            GridViewRowEnsureVisibility(this.gvProjectElements.CurrentRow);
            this.gvProjectElements.Focus();
        }

        private void miProjectElementGroupExpandAll_Click(object sender, System.EventArgs e)
        {
            this.gvProjectElements.MasterTemplate.ExpandAllGroups();
            GridViewRowEnsureVisibility(this.gvProjectElements.CurrentRow);
            this.gvProjectElements.Focus();
        }

        private void miProjectElementGroupToggleCategory_Click(object sender, System.EventArgs e)
        {
            // Always switches to grouping by category; it does not turn an existing category
            // grouping off.
            ToggleProjectElementsGrouping(2);
        }

        private void miProjectElementGroupToggleGroup_Click(object sender, System.EventArgs e)
        {
            ToggleProjectElementsGrouping(1);
        }

        private void miProjectElementGroupToggleGrouping_Click(object sender, System.EventArgs e)
        {
            this.btProjectElementGrouping_Click(null, null);
        }

        private void gvProjectElements_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
        {
            // Only grid groups built on a group ID are relabelled, found by a case-insensitive
            // search for "groupid" in the expression. Other groupings keep the default header.
            if (e.Value != null && this.gvProjectElements.GroupDescriptors.Expression.ToLower().Contains("groupid"))
            {
                // The group value is matched against the project's ElementGroupIDs. With no
                // current project, or no match, elemGrp is null and the header is left unchanged.
                ElementGroup elemGrp = this._CurData.CurrentProject?.ElementGroups.FirstOrDefault(g => g.ElementGroupID.Equals(e.Value));
                if (elemGrp != null)
                {
                    // The format keeps the {1} placeholder and appends the group's description
                    // after the localized title.
                    e.FormatString = Properties.Resources.Title_Group + ": {1} " + elemGrp.Description;
                }
            }
        }

        /// <summary>
        /// Replaces any user sorting with a single ascending sort on SortIndex. This is the same
        /// index the move commands change, so moves then show up in the grid order.
        /// </summary>
        private void miProjectElementDefaultSorting_Click(object sender, System.EventArgs e)
        {
            this.gvProjectElements.MasterTemplate.SortDescriptors.Clear();

            Telerik.WinControls.Data.SortDescriptor sortDescriptor = new SortDescriptor();
            sortDescriptor.PropertyName = "SortIndex";
            sortDescriptor.Direction = System.ComponentModel.ListSortDirection.Ascending;
            this.gvProjectElements.MasterTemplate.SortDescriptors.Add(sortDescriptor);

            this.gvProjectElements.Focus();
        }

        /// <summary>
        /// newIndex is a sort position handed to DbOps.MoveElementToNewIndex, which moves the
        /// element, updates the database and returns the position actually used.
        /// </summary>
        private void MoveCurrentProjectElement(int newIndex, bool selectMovedElement = false)
        {
            if (this.currentProjectElement == null) return;
            // The wait cursor stays until the grid is refreshed and is reset to the default at the
            // end.
            this.Cursor = Globals.QCWaitCursor;
            // save the current scroll position
            int scrollpos = this.gvProjectElements.TableElement.VScrollBar.Value;

            // The row after the selection is captured before the move, because moving the element
            // changes which row follows the selection.
            var nextElementAfterSelection = GridViewHelper.GetNextDataBoundItemAfterSelection(gvProjectElements) as Element;

            // Move the element to the new position and update the DB
            newIndex = DbOps.MoveElementToNewIndex(this.currentProjectElement, newIndex, _CurData);

            // Normally the selection follows the moved element to its returned index. With Ctrl
            // held, the selection goes to the captured next element instead, so repeated moves
            // walk down consecutive rows.
            if (Control.ModifierKeys != Keys.Control)
            {
                SelectProjectElement(newIndex, false);
            }
            else
            {
                this.currentProjectElement = nextElementAfterSelection;
            }

            // Update and restore the scroll position
            this.gvProjectElements.RefreshKeepScrollPos();
            // The saved scroll value is restored only when it is still below the refreshed
            // scrollbar's maximum.
            if (scrollpos < this.gvProjectElements.TableElement.VScrollBar.Maximum) this.gvProjectElements.TableElement.VScrollBar.Value = scrollpos;
         
            // CurrentRow can be null after the refresh, so it is checked before scrolling to it.
            if (!(this.gvProjectElements.CurrentRow is null))
            {
                this.gvProjectElements.CurrentRow.EnsureVisible(true);
            }

            this.Cursor = Cursors.Default;
            this.gvProjectElements.Focus();
        }

        private void btProjectElementMoveFirst_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            if (!this.ProjectElementsSortEnabled()) return;
            if (this.currentProjectElement == null) return;

            // Position 1 is the first sort position; the inputs below clamp to 1 as their lowest
            // value.
            MoveCurrentProjectElement(1);
        }

        private void btProjectElementMoveLast_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            if (!this.ProjectElementsSortEnabled()) return;
            if (this.currentProjectElement == null) return;

            // Passes 0 rather than the element count; the resulting position is whatever
            // MoveElementToNewIndex returns for 0.
            MoveCurrentProjectElement(0);
        }

        private void btProjectElementMoveToPosition_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            if (!this.ProjectElementsSortEnabled()) return;
            if (this.currentProjectElement == null) return;

            // The entered text selects the mode. "+n" moves n places down, "-n" moves n places up,
            // and a plain number is an absolute position.
            InputDialog dlg = new InputDialog(Properties.Resources.Title_MoveToPosition, Properties.Resources.String_NewPosition, "", Properties.Resources.String_NewPositionInfo);

            if (dlg.ShowDialog(this.CheckForeGround()) == DialogResult.OK)
            {
                string newIndexText = dlg.Value;

                bool plus = false; bool minus = false; bool absolute = false;

                if (newIndexText.StartsWith("+"))
                {
                    // Replace removes every plus sign in the text, not just the leading one,
                    // before parsing.
                    newIndexText = newIndexText.Replace("+", "").Trim();
                    plus = true;
                }
                else if (newIndexText.StartsWith("-"))
                {
                    newIndexText = newIndexText.Replace("-", "").Trim();
                    minus = true;
                }
                else
                {
                    newIndexText = newIndexText.Trim();
                    absolute = true;
                }

                int i = 0;
                // Text that still does not parse as an integer ends the command without moving
                // anything.
                if (!int.TryParse(newIndexText, out i)) return;

                int si = this.currentProjectElement.SortIndex;
                // Exactly one of the three flags is set, so only one adjustment applies. For
                // example, SortIndex 5 with "+3" gives 8 and with "-2" gives 3.
                if (minus) si -= i; if (plus) si += i; if (absolute) si = i;

                // The result is clamped to the project's range. For example, "-10" from position 5
                // gives -5, which becomes 1. The input "40" in a 30-element project becomes 30.
                if (si <= 0) si = 1;
                if (si > this._CurData.CurrentProject.Elements.Count) si = this._CurData.CurrentProject.Elements.Count;

                MoveCurrentProjectElement(si);
            }
        }

        private void btProjectElementMoveToFavorite_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            if (!this.ProjectElementsSortEnabled()) return;
            if (this.currentProjectElement == null) return;

            // Guid.Empty in the setting means no favourite is set, and the command does nothing.
            if (Properties.QuickCalcSettings.Default.ProjectElementFavourite != System.Guid.Empty)
            {
                Element fe = this._CurData.CurrentProject.Elements.FirstOrDefault(el => el.ElementID == Properties.QuickCalcSettings.Default.ProjectElementFavourite);
                if (fe == null) return;
                int si = fe.SortIndex;
                // When the favourite lies below the current element, its index is reduced by one,
                // counting it as if the current element were already removed. For example, current
                // 3 and favourite 8 give target 7, while current 8 and favourite 3 give target 3.
                if (si > this.currentProjectElement.SortIndex) si--;

                MoveCurrentProjectElement(si);
            }
        }

        private void btProjectElementMoveDown_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            if (!this.ProjectElementsSortEnabled()) return;
            if (this.currentProjectElement == null) return;

            // The neighbour is taken from the grid's row order, so the move follows the displayed
            // sorting and grouping. The element then takes that neighbour's SortIndex.
            Element next = this.gvProjectElements.GetRowAfterCurrent(false).DataBoundItem as Element;

            // No following element means the current one is already last, so nothing moves.
            if (next == null) return;

            MoveCurrentProjectElement(next.SortIndex);
        }

        private void btProjectElementMoveUp_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            if (!ProjectElementsSortEnabled()) return;
            if (this.currentProjectElement == null) return;

            // Same as moving down, but uses the row before the current one and takes its
            // SortIndex.
            Element previous = this.gvProjectElements.GetRowBeforeCurrent().DataBoundItem as Element;

            if (previous == null) return;

            MoveCurrentProjectElement(previous.SortIndex);
        }

        private void rbProjectElementText_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            // The setting stores whether the calculation string, rather than the note, is shown.
            Properties.QuickCalcSettings.Default.MainFormProjectElementsShowCalcString = this.rbProjectElementCalcShown.IsChecked;
            // While _rowSwitching is set, the text box is not refreshed from this handler.
            if (_rowSwitching == false) tbProjectElementTextUpdate();
        }

        /// <summary>
        /// In note mode the text box shows the element's Note, or empty when the Note is null, and
        /// can be edited. In the other mode it shows the FactorString read-only, so only notes can
        /// be edited here.
        /// </summary>
        private void tbProjectElementTextUpdate()
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            if (this.currentProjectElement == null) return;

            if (this.rbProjectElementTextShown.IsChecked)
            {
                if (this.currentProjectElement.Note != null) this.tbProjectElementText.Text = this.currentProjectElement.Note;
                else this.tbProjectElementText.Text = "";

                this.tbProjectElementText.IsReadOnly = false;
            }
            else
            {
                this.tbProjectElementText.Text = this.currentProjectElement.FactorString;
                this.tbProjectElementText.IsReadOnly = true;
            }

        }

        private void tbProjectElementText_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        /// <summary>
        /// Saves the text box when focus leaves it, but only in note mode and only when the text
        /// differs from the current Note. This avoids a database write on every focus change.
        /// </summary>
        private void tbProjectElementText_Leave(object sender, System.EventArgs e)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            if (this.currentProjectElement == null) return;

            var txt = this.tbProjectElementText.Text;

            if (this.rbProjectElementTextShown.IsChecked)
            {
                if (this.currentProjectElement.Note != txt)
                {
                    // The new text goes through NoteColumn, while the comparison above reads Note.
                    this.currentProjectElement.NoteColumn = txt;
                    _CurData.UpdateEntityInDb(this.currentProjectElement);
                }
            }
        }

        private void cbProjectElementIsOptional_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Changes made while rows are switching, or while the checkbox is not focused, are
            // ignored. Setting the checkbox from code therefore does not write the flag back to
            // the selected elements.
            if (_rowSwitching == true || !this.cbProjectElementIsOptional.Focused) return;

            if (!this.CheckCurData(ProjectTypes.Project)) return;

            List<Element> items = this.gvProjectElements.GetSelectedRowsDataBoundItems<Element>();

            foreach (Element el in items)
            {
                // The checkbox value is applied to every selected row, not just the current
                // element, and saved in one batch call.
                if (el != null) el.IsOptional = this.cbProjectElementIsOptional.Checked;
            }

            this._CurData.UpdateEntitiesInDb(items, this._CurData.CurrentProject);

            this.gvProjectElementsSelectionChangedHandler(this.gvProjectElements, null);
            this.gvProjectElements.Focus();
        }

        #endregion ProjectElement methods

        #region Tools and Helpers 
        /// <summary>
        /// Clones the given root elements into the current project at targetIndex. Nothing is added
        /// when the project already holds more elements than the activation allows and
        /// IsActivatedWithDemoMessage returns false.
        /// </summary>
        private void AddRootElementsToProject(List<Element> rEleList, int targetIndex, ElementGroup group = null)
        {
            if (!this.CheckCurData(ProjectTypes.Project)) return;
            if (this._CurData.CurrentProject.Elements.Count > Globals.TheInstance.Activation.MaxAllowedProjectElements && !Globals.TheInstance.IsActivatedWithDemoMessage()) return;

            // User has selected one or more root-elements
            if (rEleList.Count <= 0) return;

            // Choose the ElementGroup
            EntityEditDlg_ElementGroup eleGrpDlg = new EntityEditDlg_ElementGroup(this._CurData, this._CurData.CurrentProject);
            eleGrpDlg.ExitOnDoubleClick = true;
            // The group dialog starts on the explicitly passed group, otherwise on the group last
            // used here. Its choice is remembered in _LastUsedEleGroup for the next call.
            if (group != null)
            {
                eleGrpDlg.SelectedEntity = group;
            }
            else if (this._LastUsedEleGroup != null)
            {
                eleGrpDlg.SelectedEntity = this._LastUsedEleGroup;
            }
            // Cancelling the group choice stops before any clone is created.
            if (eleGrpDlg.ShowDialog(this.CheckForeGround()) == DialogResult.Cancel) return;
            this._LastUsedEleGroup = eleGrpDlg.SelectedEntity;

            Element newElement = null;
            List<Element> newElementList = new List<Element>();

            // With one element, the clone is created first with factor 1, then its variables and
            // quantity are asked for. Because the clone already exists before the quantity dialog,
            // cancelling that dialog deletes it again.
            if (rEleList.Count == 1)
            {
                Element qEle = rEleList[0] as Element;
                if (qEle == null) return;

                this.Cursor = Globals.QCWaitCursor;
                // Create new element, get variables and display
                newElement = qEle.Clone(this._CurData.CurrentProject, this._CurData, newFactor: 1, newFactorString: "1", newEleGroup: this._LastUsedEleGroup, raiseChangedEvents: false);

                if (newElement == null)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                if (newElement.GetVariables().Count() > 0)
                {
                    VariablesDlg varDlg = new VariablesDlg(newElement, this._CurData, newElement.Name);
                    varDlg.ShowDialog(this.CheckForeGround());// Variables can be deleted - user doesn't need to calculate a factor
                }

                // The quantity dialog starts from the clone's FactorString. When that is blank, it
                // starts from the numeric Factor converted to text, for example 2.5 becoming
                // "2.5".
                string start = newElement.FactorString;
                if (string.IsNullOrWhiteSpace(start))
                {
                    double val = newElement.Factor;
                    start = val.ToString();
                }
                CalcMassDlg calcMassDlg = new CalcMassDlg(_CurData.CurrentProject, this._CurData.CurrentProject, this._CurData, start);
                calcMassDlg.SetCalcItem(newElement);
                calcMassDlg.InfoString = "[" + newElement.GroupRow.ToString() + "]  " + newElement.Name + " - [" + newElement.Unit + "]";
                calcMassDlg.CalcUnit = newElement.Unit;
                calcMassDlg.InfoExtraString = newElement.Note;
                calcMassDlg.SetCalcItem(newElement);

                this.Cursor = Cursors.Default;
                if (calcMassDlg.ShowDialog(this.CheckForeGround()) == DialogResult.OK)
                {
                    newElement.Factor = calcMassDlg.ResultValue;
                    newElement.FactorString = calcMassDlg.CalcString;
                    // The element is positioned and saved only after the quantity is confirmed.
                    newElement.MoveToIndex(targetIndex, this._CurData);
                    _CurData.UpdateEntityInDb(newElement, this._CurData.CurrentProject);
                    newElementList.Add(newElement);
                }
                else // Delete the element from the db
                {
                    this.Cursor = Globals.QCWaitCursor;
                    // Deleting the clone also removes positions no longer used in the project. The
                    // selection then falls back to the element that was current before.
                    newElement.Delete(this._CurData);
                    this._CurData.CurrentProject.DeleteUnusedPositions(this._CurData);
                    newElement = this.currentProjectElement;
                }
                this.Cursor = Globals.QCWaitCursor;
            }
            else // Multiple elements selected
            {
                // Show the calc dialog
                CalcMassDlg calcMassDlg = new CalcMassDlg(this._CurData.CurrentProject, this._CurData.CurrentProject, this._CurData, "1");
                // With several elements, the quantity is asked for once, before any clone exists.
                // The confirmed factor and calculation string are then applied to every clone.
                calcMassDlg.Caption = rEleList.Count == 1 ? rEleList[0].Name : Properties.Resources.Text_MultipleSelection;
                calcMassDlg.InfoString = "[" + this._LastUsedEleGroup?.ToString() + "]  " + ((rEleList.Count == 1) ? rEleList[0].Name + " - [" + rEleList[0].Unit + "]" : Properties.Resources.Text_MultipleSelection);
                calcMassDlg.CalcUnit = (rEleList.Count == 1) ? rEleList[0].Unit : "*";
                calcMassDlg.InfoExtraString = (rEleList.Count == 1) ? rEleList[0].Note : "";
                if (calcMassDlg.ShowDialog(this.CheckForeGround()) == DialogResult.OK)
                {
                    double nfactor = calcMassDlg.ResultValue;
                    string nfactorString = calcMassDlg.CalcString;
                    // Both values are read from the dialog before it is disposed.
                    calcMassDlg.Dispose();

                    this.Cursor = Globals.QCWaitCursor;
                    this.tbProjectElementSearch.Clear();

                    // Add the selected element(s)
                    foreach (Element el in rEleList)
                    {
                        // A clone that comes back null is skipped, and the loop goes on with the
                        // same targetIndex.
                        newElement = el.Clone(this._CurData.CurrentProject, this._CurData, newFactor: nfactor, newFactorString: nfactorString, newEleGroup: this._LastUsedEleGroup, raiseChangedEvents: false);
                        if (newElement != null)
                        {
                            // The next clone goes below the index this one landed at, so
                            // consecutive clones keep their selection order.
                            targetIndex = newElement.MoveToIndex(targetIndex, this._CurData) + 1;
                            newElementList.Add(newElement);

                            // The variables dialog is shown separately for each clone that has
                            // variables, after it has been positioned.
                            if (newElement.GetVariables().Count() > 0)
                            {
                                VariablesDlg varDlg = new VariablesDlg(newElement, this._CurData, newElement.Name);
                                varDlg.ShowDialog(this.CheckForeGround());// Variables can be deleted - user doesn't need to calculate a factor
                            }
                        }
                    }
                }
            }

            // Update the project by using RaiseOnCollectionChangedEvent() 
            this._CurData.CurrentProject.Elements.RaiseOnCollectionChangedEvent(System.Collections.Specialized.NotifyCollectionChangedAction.Add, newElementList);
            this._CurData.RaiseDataChanged(this._CurData.CurrentProject);
            this.gvProjectElements.RefreshKeepScrollPos();
            // ShowElementNullPositions receives only the elements added in this call.
            this.ShowElementNullPositions(newElementList);

            //select the last selected added element
            this.currentProjectElement = newElement;
            this.gvProjectElements.Focus();
            // Re-running the selection handler loads the detail controls for the element made
            // current above.
            this.gvProjectElementsSelectionChangedHandler(this, null);
            this.Cursor = Cursors.Default;
        } 
        #endregion Tools and Helpers 

    }
}
