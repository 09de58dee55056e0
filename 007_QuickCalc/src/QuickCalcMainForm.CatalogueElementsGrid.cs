/*
 * Drives the catalogue elements grid on the main form: optional grouping by category, cell and row
 * colouring, filling the element detail controls and the element-positions grid when the selection
 * changes, and summing the prices of the selected rows. Selection is the central path. While the
 * selection handler fills the detail controls it sets _rowSwitching, which makes row formatting
 * skip its work. Selection changes, filter changes, row changes and data binding all call
 * InitializeCatalogueElementsWindow, which refreshes the caption counts and the price sums.
 * Editing attributes and creating elements both go through ElementAttributesDlg and then write the
 * element to the database through _CurData.
 */
using QuickCalc.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using QCDatabase;
using QCDatabase.Entities;
using System.Drawing;

namespace QuickCalc
{
    public partial class QuickCalcMainForm
    {
        #region ########## Root Elements Dock => CatalogueElements ##########
        /// <summary>
        /// Stores the choice in the user settings. When enable is true, it replaces any existing
        /// grouping with a single ascending group on Category. It then brings the current row back
        /// into view, because regrouping reorders the rows.
        /// </summary>
        private void ToggleCatalogueElementsGrouping(bool enable)
        {
            // Save settings
            Properties.QuickCalcSettings.Default.GridViewRootElementsGrouped = enable;

            // Clearing first keeps at most one descriptor in the grid. btRootElementGroup_Click
            // relies on this when it tests GroupDescriptors.Count to decide which way to toggle.
            gvCatalogueElements.GroupDescriptors.Clear();
            if (enable)
            {
                GroupDescriptor descriptor = new GroupDescriptor();
                descriptor.GroupNames.Add("Category", ListSortDirection.Ascending);
                gvCatalogueElements.GroupDescriptors.Add(descriptor);
            }

            GridViewRowEnsureVisibility(gvCatalogueElements.CurrentRow);
        }

        /// <summary>
        /// Runs for each visible cell. It applies the global font size, shows PriceTotal as an
        /// amount with the currency unit and a colour chosen by sign, fills the position-search
        /// columns, and colours the names of elements that use variables.
        /// </summary>
        private void gvCatalogueElements_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            //Set grid font size
            e.CellElement.Font = new System.Drawing.Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);

            // Empty cells are normally skipped. During a position search they are still processed,
            // because the position columns get their text from the search term and not from the
            // bound value.
            if (e.CellElement.Value == null && !catElementsPositionSearchActive) return;

            // The grid reuses cell elements for different rows. The locally set fore colour is
            // cleared first so that a colour from a previously shown row does not stay on this
            // cell.
            e.CellElement.ResetValue(Telerik.WinControls.UI.LightVisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);

            Element e1 = e.Row.DataBoundItem as Element;
            if (e1 == null) return;

            #region Set row-specific stuff
            if (e.Column.Name.Equals("PriceTotal") && e.Row.DataBoundItem != null)
            {
                // Formats the value with two decimals and appends the catalogue's short currency
                // unit. For example, 1234.5 becomes "1,234.50" plus the unit under a culture that
                // uses a comma as group separator.
                e.CellElement.Text = ((double)e.CellElement.Value).ToString("N2") + " " + _CurData.CurrentCatalogue.CurrencyUnitShort;

                // The zero check comes first, so exactly 0 gets the null-price colour, values
                // below 0 get the negative colour, and only positive values get the theme colour.
                if ((double)e.CellElement.Value == 0)
                {
                    e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorPrizeNull;
                }
                else if ((double)e.CellElement.Value < 0)
                {
                    e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorPrizeNegative;
                }
                else
                {
                    e.CellElement.ForeColor = Globals.TheInstance.RootThemeColor;
                }
            }
            #endregion
            #region Set field specific stuff in case position search active
            if (catElementsPositionSearchActive)
            {
                // The search term is trimmed, lowercased and stripped of one leading '#'. For
                // example, "#12A " becomes "12a", which is then compared case-insensitively with
                // each PositionNumber.
                string posNr = tbRootElementSearch.Text.Trim().ToLower();
                if (posNr.StartsWith("#")) posNr = posNr.Substring(1);

                // Sums Factor over every position of this element whose number matches the term,
                // with three decimals. An element with no matching position shows 0.000.
                if (e.Column.FieldName.ToLower().Equals("posfactor") && e.Row.DataBoundItem != null)
                {
                    e.CellElement.Text = e1.ElementPositions
                        .Where(p => p.Position.PositionNumber.ToLower().Equals(posNr))
                        .Sum(p => p.Factor)
                        .ToString("N3");
                }

                if (e.Column.FieldName.ToLower().Equals("posunit") && e.Row.DataBoundItem != null)
                {
                    // Takes the unit of the first catalogue position with the searched number.
                    // When none matches, the cell keeps the text the grid already set.
                    Position pos = _CurData.CurrentCatalogue.Positions.FirstOrDefault(p => p.PositionNumber.ToLower().Equals(posNr));
                    if (pos != null) e.CellElement.Text = pos.Unit;
                }

                if (e.Column.FieldName.ToLower().Equals("poscount") && e.Row.DataBoundItem != null)
                {
                    // Counts the element's matching position links, so a position linked twice to
                    // the same element shows 2.
                    e.CellElement.Text = e1.ElementPositions
                        .Where(p => p.Position.PositionNumber.ToLower().Equals(posNr))
                        .Count()
                        .ToString("N0");

                }
            }
            #endregion

            #region Set individual stuff for names
            // set elements containing variables
            if (e.Column.Name.Equals("Name"))
            {
                // Applies only to the Name column, so it never competes with the PriceTotal colour
                // set above.
                if (e1.VariableList.Count > 0) e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.VariablesUsedColor;
            }
            #endregion
        }

        /// <summary>
        /// Colours whole rows by priority: a duplicated name first, then locked, then
        /// documentation-needs-update (only when that feature is enabled); otherwise local colours
        /// are reset. Nothing happens while _rowSwitching is set, i.e. while the selection handler
        /// is filling the details.
        /// </summary>
        private void gvCatalogueElements_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            if (e.RowElement == null || _rowSwitching) return;

            object data = e.RowElement.RowInfo.DataBoundItem;

            Element eleRow = data as Element;
            if (eleRow == null) return;


            // More than one catalogue element with this exact name marks a duplicate. The early
            // return makes red win over the locked and documentation colours. The whole element
            // list is scanned for every formatted row.
            if (_CurData.CurrentCatalogue.Elements.Count(ele => ele.Name == eleRow.Name ) > 1)
            {
                e.RowElement.ForeColor = Color.Red;
                return;
            }
            else if (eleRow.IsLocked)
            {
                // set locked elements
                e.RowElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorLockedElements;
                return;
            }
            else if (eleRow.DocumentationNeedsUpdate && Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateEnabled)
            {
                e.RowElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateColor;
                // When the flagged row is the current element, the "descriptions edited" button is
                // shown. If there is no current element, the null-conditional comparison is false
                // and the button is left alone.
                if (eleRow?.ElementID == currentCatalogueElement?.ElementID)
                {
                    btRootElementDescriptionsEdited.Visible = true;
                }

            }
            else
            {
                // Both fore and back colours are reset, so reused row elements do not carry
                // colours over from other rows.
                e.RowElement.ResetValue(VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                e.RowElement.ResetValue(VisualElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }

        }

        /// <summary>
        /// Does nothing until _initDone is true. It then handles three cases: no current element
        /// clears and disables the details; one selected row fills the details and the positions
        /// grid; several selected rows clear the details and show only a shared flag. Afterwards it
        /// passes the selection to the properties control, refilters the positions grid and keeps
        /// the current row visible.
        /// </summary>
        private void gvCatalogueElements_SelectionChanged(object sender, EventArgs e)
        {
            if (_initDone == false) return;

            if (currentCatalogueElement == null)
            {
                // remove GridView, window text and element details
                gvCatalogueElementPositions.DataSource = new ObservableListSource<ElementHasPosition>();
                winRootElementPositions.Text = winRootElementPositions.Caption = "";
                tbRootElementLongText.Text = "";
                tbRootElementLongText.IsReadOnly = true;
                lRootElementName.Text = "";
                ddRootElementCategory.Enabled = false;
                ddRootElementUnit.Enabled = false;

                btRootElementDescriptions.ButtonElement.TextElement.ResetValue(VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                miRootElementAttributes.Enabled = false;
                btRootElementDescriptions.Enabled = false;
                miRootElementDuplicate.Enabled = true; // allow to create new/empty after last row was deleted
                btRootElementPhoto.Enabled = false;
                btRootElementSync.Enabled = false;
            }
            else
            {
                // Fill element details
                _rowSwitching = true;

                // The long text is cleared before refilling, so an element whose Note is null
                // shows an empty box instead of the previous element's text.
                tbRootElementLongText.Text = "";
                // Refreshes the caption counts and the price sums for the new selection before the
                // details are filled.
                InitializeCatalogueElementsWindow();

                ddCatalogueElementFlag.DataSource = _CurData.CurrentCatalogue.Flags;
                ddCatalogueElementFlag.DisplayMember = "Name";

                if (gvCatalogueElements.SelectedRows.Count == 1)
                {
                    // The currently selected positions are captured before DataSource is replaced.
                    // After rebinding, the same items can then be reselected further down through
                    // SelectRowsByDataboundObjects.
                    var tempSelectedElementPositions = gvCatalogueElementPositions.GetSelectedRowsDataBoundItems<QCDbItem>();
                    //Fill data source for GridView
                    gvCatalogueElementPositions.DataSource = currentCatalogueElement.ElementPositions;

                    #region Apply IsActive settings if activated
                    // With the only-active setting on, the IsActive filter is applied only when
                    // the elements window is active. If the positions window, or the properties
                    // window showing a catalogue position, is active and the current position is
                    // inactive, the filter is removed so that position stays visible.
                    if (Properties.QuickCalcSettings.Default.ElePos_OnlyShowActive_Catalogue)
                    {
                        if (dockMain.ActiveWindow == winRootElementPositions)
                        {
                            if (currentCatalogueElementPosition.IsInActive)
                            {
                                gvCatalogueElementPositions.FilterDescriptors.Clear();
                            }
                        }

                        if (dockMain.ActiveWindow == winProperties)
                        {
                            if (elePropCtrl.CurrentItems[0] is ElementHasPosition && !elePropCtrl.IsProjectMode)
                            {
                                if (currentCatalogueElementPosition.IsInActive)
                                {
                                    gvCatalogueElementPositions.FilterDescriptors.Clear();
                                }
                            }
                        }

                        if (dockMain.ActiveWindow == winRootElements)
                        {
                            gvCatalogueElementPositions.FilterDescriptors.Clear();
                            gvCatalogueElementPositions.FilterDescriptors.Add("IsActive", FilterOperator.IsEqualTo, true);
                        }

                    }
                    #endregion

                    // Set long text
                    if (currentCatalogueElement.Note != null)
                        tbRootElementLongText.Text = currentCatalogueElement.Note;
                    // Locked elements get a read-only long text box, and their category and unit
                    // dropdowns are disabled just below.
                    tbRootElementLongText.IsReadOnly = currentCatalogueElement.IsLocked;

                    // Set name, category and unit labels
                    lRootElementName.Text = currentCatalogueElement.Name;
                    ddRootElementCategory.Enabled = !currentCatalogueElement.IsLocked;
                    ddRootElementUnit.Enabled     = !currentCatalogueElement.IsLocked;

                    // The flag dropdown was rebound to the catalogue's flags at the start of this
                    // branch, so FlagRow is matched against the current list.
                    ddCatalogueElementFlag.SelectedValue = currentCatalogueElement.FlagRow;
                    ddRootElementCategory.Text = currentCatalogueElement.Category;
                    ddRootElementUnit.Text = currentCatalogueElement.Unit;

                    // Set pic button
                    if (currentCatalogueElement.ElementImages?.Count > 0)
                    {
                        // The theme colour on the photo button signals that images exist. A null
                        // ElementImages makes the comparison false and resets the colour.
                        btRootElementPhoto.ButtonElement.TextElement.ForeColor = Globals.TheInstance.RootThemeColor;
                    }
                    else
                    {
                        btRootElementPhoto.ButtonElement.TextElement.ResetValue(VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                    }

                    // Set desc button
                    if (currentCatalogueElement.DescriptionCount > 0)
                    {
                        // Colours the descriptions button the same way, based on whether
                        // DescriptionCount is above zero.
                        btRootElementDescriptions.ButtonElement.TextElement.ForeColor = Globals.TheInstance.RootThemeColor;
                    }
                    else
                    {
                        btRootElementDescriptions.ButtonElement.TextElement.ResetValue(VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                    }

                    miRootElementAttributes.Enabled = true;
                    btRootElementDescriptions.Enabled = true;
                    miRootElementDuplicate.Enabled = true;
                    btRootElementPhoto.Enabled = true;
                    btRootElementSync.Enabled = true;


                    SetDescriptionContentsElement(currentCatalogueElement);

                    // The edited button is visible only when the feature is enabled in the
                    // settings and the element is flagged for a documentation update.
                    if(Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateEnabled)
                    {
                        btRootElementDescriptionsEdited.Visible = currentCatalogueElement.DocumentationNeedsUpdate;
                    }
                    else
                    {
                        btRootElementDescriptionsEdited.Visible = false;
                    }

                    // Positions are reselected only when the elements grid itself has focus.
                    // During a position search the matching position is selected. Otherwise the
                    // previously captured positions are reselected, and if none of them exist for
                    // this element, the first row is selected.
                    if (catElementsPositionSearchActive == true && gvCatalogueElements.Focused == true)
                    {
                        SelectRootElementPosition(tbRootElementSearch.Text);
                    }
                    else if(gvCatalogueElements.Focused == true)
                    {
                        int rowsMatchingCriteria = GridViewHelper.SelectRowsByDataboundObjects(gvCatalogueElementPositions, tempSelectedElementPositions);
                        // Select first position in list
                        if (rowsMatchingCriteria == 0) gvCatalogueElementPositions.SelectIndex(0, null, true);
                    }
                }
                else if (gvCatalogueElements.SelectedRows.Count > 1)
                {
                    // Remove GridView source 
                    gvCatalogueElementPositions.DataSource = new ObservableListSource<ElementHasPosition>();

                    List<Element> selectedElements = gvCatalogueElements.GetSelectedRowsDataBoundItems<Element>();
                    // When all selected elements share one Flag value and that row is present, the
                    // flag is shown. Mixed flags leave the dropdown empty.
                    if(selectedElements.Select(p => p.Flag).Distinct().Count() == 1 && selectedElements[1].FlagRow != null)
                    {
                        ddCatalogueElementFlag.SelectedValue = selectedElements[1].FlagRow;
                    }
                    else
                    {
                        ddCatalogueElementFlag.SelectedValue = null;
                    }


                    // Remove window text and element details
                    winRootElementPositions.Text = winRootElementPositions.Caption = Resources.Text_MultipleSelection;
                    tbRootElementLongText.Text = "";
                    tbRootElementLongText.IsReadOnly = true;
                    lRootElementName.Text = "";
                    ddRootElementCategory.Enabled = false;
                    ddRootElementUnit.Enabled = false;

                    btRootElementDescriptions.ButtonElement.TextElement.ResetValue(VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                    miRootElementAttributes.Enabled = false;
                    btRootElementDescriptions.Enabled = false;
                    miRootElementDuplicate.Enabled = true;
                    btRootElementPhoto.Enabled = false;
                    btRootElementSync.Enabled = false;
                }
                // Cleared here so that row formatting colours the rows again.
                _rowSwitching = false;

                // The properties control receives the selection only when the user works in the
                // grid or the search box and the properties window is visible. Selection changes
                // triggered from elsewhere therefore leave it untouched.
                if (gvCatalogueElements.Focused || tbRootElementSearch.ContainsFocus)
                {
                    if (IsWindowVisible(winProperties))
                    {
                        elePropCtrl.SetObjects(gvCatalogueElements.SelectedRows.Select(r => r.DataBoundItem as QCDbItem).ToList(), _CurData);
                    }
                }

                // A filter consisting of PositionNumber alone is rebuilt from the newly selected
                // elements' positions. Any other filter set on the positions grid is left as is.
                if (gvCataloguePositions.FilterDescriptors.Count == 1 && gvCataloguePositions.FilterDescriptors.Contains("PositionNumber"))
                {
                    Positions_SetFilterFromElementPositions(gvCatalogueElements.GetSelectedRowsDataBoundItems<Element>());
                }

                // Only for selections made with the mouse. A click on the scroll bar must not jump
                // the view back to the current row. Calls with null arguments, as from
                // SelectRootElement, skip this block.
                if (e is MouseEventArgs)
                {

                    RadElement clickedElement = gvCatalogueElements.ElementTree.GetElementAtPoint((e as MouseEventArgs).Location);

                    if (!(clickedElement is RadScrollBarElement))
                    {
                        GridViewExtensions.EnsureCurrentRowVisibility(gvCatalogueElements, -1);
                    }
                }


            }
        }
        /// <summary>
        /// Filtering changes the visible row count, so the caption and the price sums are
        /// refreshed.
        /// </summary>
        private void gvCatalogueElements_FilterChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            InitializeCatalogueElementsWindow();
        }

        /// <summary>
        /// Adding or removing rows changes the total count shown in the caption.
        /// </summary>
        private void gvCatalogueElements_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            InitializeCatalogueElementsWindow();
        }

        /// <summary>
        /// After a rebind, both counts and the selection sums can change.
        /// </summary>
        private void gvCatalogueElements_DataBindingComplete(object sender, Telerik.WinControls.UI.GridViewBindingCompleteEventArgs e)
        {
            InitializeCatalogueElementsWindow();
        }

        /// <summary>
        /// Double-clicking a cell opens the attribute dialog for the current element. That method's
        /// own checks decide whether anything is edited.
        /// </summary>
        private void gvCatalogueElements_CellDoubleClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            RootElementEditAttributes();

        }

        /// <summary>
        /// Handler for cell click. Used to handle clicks on grouped rows.
        /// Toggles IsExpanded of the clicked group row.
        /// </summary>
        private void gvCatalogueElements_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row is GridViewGroupRowInfo && !(e.Column is GridViewIndentColumn))
            {
                //Toggle IsExpanded info.
                (e.Row as GridViewGroupRowInfo).IsExpanded = !(e.Row as GridViewGroupRowInfo).IsExpanded;
            }
        }

        private void gvCatalogueElements_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Sets the caption to the title followed by visible/total rows. For example, a filter that
        /// leaves 12 of 40 rows shows "12/40". It then reapplies the edited button colour from the
        /// settings and recomputes the sums.
        /// </summary>
        private void InitializeCatalogueElementsWindow()
        {
            winRootElements.Text = winRootElements.Caption = $"{String.Format(Resources.Title_RootElements + " {0}/{1}", GridViewHelper.GetVisibleRowCount(gvCatalogueElements), gvCatalogueElements.Rows.Count)}";
            btRootElementDescriptionsEdited.ForeColor = Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateColor;
            // Initialize root element calc line
            UpdateCatalogueElementCalculation();
        }

        /// <summary>
        /// Sums the prices of the selected rows into the calculation labels. All labels are blank
        /// when price columns are turned off in the settings or nothing is selected.
        /// </summary>
        private void UpdateCatalogueElementCalculation()
        {
            if (!Properties.QuickCalcSettings.Default.MainFormShowPriceColums || gvCatalogueElements.SelectedRows.Count < 1)
            {
                lRootElementMLCalc.Text = "";
                lRootElementMLValue.Text = "";
                lRootElementOtherValue.Text = "";
                lRootElementWagesValue.Text = "";
                lRootElementPriceTotalValue.Text = "";
            }
            else
            {

                // Example: two selected elements with SumWagesTotal 1.5 and 2.25 and a BML of 40
                // show "3.750" as time and "150.00" as its value.
                double wageTimeSum = 0, priceOtherSum = 0, priceWagesSum = 0, priceTotalSum = 0;
                foreach (GridViewRowInfo r in gvCatalogueElements.SelectedRows)
                {
                    var ele = r.DataBoundItem as Element;
                    if (ele != null)
                    {
                        wageTimeSum += ele.SumWagesTotal;
                        priceOtherSum += ele.PriceOtherTotal;
                        priceWagesSum += ele.PriceWagesTotal;
                        priceTotalSum += ele.PriceTotal;
                    }
                }
                // BML is the catalogue-wide factor that turns the summed wage time into the value
                // shown in lRootElementMLValue.
                double BML = _CurData.CurrentCatalogue.BML;

                lRootElementMLCalc.Text = "" + wageTimeSum.ToString("N3");
                lRootElementMLValue.Text = "" + (wageTimeSum * BML).ToString("N2");
                lRootElementOtherValue.Text = "" + priceOtherSum.ToString("N2");
                lRootElementWagesValue.Text = "" + priceWagesSum.ToString("N2");
                lRootElementPriceTotalValue.Text = "" + priceTotalSum.ToString("N2");
            }
        }

        /// <summary>
        /// Makes the row bound to eleID current and the only selected row, then scrolls so it
        /// appears a few rows below the top. If no row matches, the previous current row is used.
        /// </summary>
        void SelectRootElement(Guid eleID)
        {
            GridViewRowInfo prevCurrentRow = gvCatalogueElements.CurrentRow;

            foreach (GridViewRowInfo r in gvCatalogueElements.Rows)
            {
                if ((r.DataBoundItem as Element).ElementID == eleID)
                {
                    gvCatalogueElements.CurrentRow = r;
                    break;
                }
            }
            gvCatalogueElements.ClearSelection();

            gvCatalogueElements.CurrentRow.EnsureVisible();
            gvCatalogueElements.CurrentRow.IsSelected = true;

            // Example: index 20 scrolls to row 15, leaving five rows of context above. Rows with
            // index 5 or lower are only made visible.
            if (gvCatalogueElements.CurrentRow.Index > 5)
            {
                gvCatalogueElements.TableElement.ScrollToRow(gvCatalogueElements.CurrentRow.Index - 5);
            }

            // If the current row did not change, the details are refreshed by calling the
            // selection handler directly with null arguments.
            if (gvCatalogueElements.CurrentRow == prevCurrentRow)
                gvCatalogueElements_SelectionChanged(null, null);
        }

        /// <summary>
        /// Any existing group descriptor counts as grouped, so the click removes grouping;
        /// otherwise category grouping is added.
        /// </summary>
        private void btRootElementGroup_Click(object sender, EventArgs e)
        {
            if (gvCatalogueElements.GroupDescriptors.Count > 0)
            {
                ToggleCatalogueElementsGrouping(false);
            }
            else
            {
                ToggleCatalogueElementsGrouping(true);
            }
        }

        private void miRootElementGroupToggle_Click(object sender, EventArgs e)
        {
            // The menu item reuses the button handler, so both stay in step.
            btRootElementGroup_Click(null, null);
        }

        private void miRootElementGroupCollapseAll_Click(object sender, EventArgs e)
        {
            // Collapsing can hide the current row inside a group, so it is brought back into view.
            gvCatalogueElements.MasterTemplate.CollapseAllGroups();
            GridViewRowEnsureVisibility(gvCatalogueElements.CurrentRow);
        }

        private void miRootElementGroupExpandAll_Click(object sender, EventArgs e)
        {
            // Expanding shifts the rows below, so the current row is brought back into view.
            gvCatalogueElements.MasterTemplate.ExpandAllGroups();
            GridViewRowEnsureVisibility(gvCatalogueElements.CurrentRow);
        }

        private void miRootElementAttributes_Click(object sender, EventArgs e)
        {
            // Same path as a double-click on a cell.
            RootElementEditAttributes();
        }

        /// <summary>
        /// Opens an ElementAttributesDlg to edit the attributes of the current root element
        /// </summary>
        /// <returns>Edited element</returns>
        private Element RootElementEditAttributes(bool executeChangedHandler = true)
        {
            //Set Button
            UIInitializations.SetSplitButton(btRootElementAttributes, 0);

            // Check current workspace
            if (CheckCurData(ProjectTypes.Catalogue) == false) return null;

            // Edits only a single selected, unlocked current element. Each failed check returns
            // null, and a locked element first shows an information box.
            if (gvCatalogueElements.SelectedRows.Count != 1) return null;
            if (currentCatalogueElement == null) return null;
            Element currentElement = currentCatalogueElement;

            if (currentElement.IsLocked)
            {
                RadMessageBox.Show(CheckForeGround(), Resources.Text_ElementLocked, Resources.Title_Info, MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Info);
                return null;
            }
            ElementAttributesDlg dlg = new ElementAttributesDlg(currentElement);
            bool refreshMiniSearch = false;

            if (dlg.ShowDialog(CheckForeGround()) == DialogResult.OK)
            {
                // If a search text is set and the new short text no longer contains it (checked by
                // Globals.StringsContainedInString), the search box is cleared and
                // refreshMiniSearch records that.
                if (tbRootElementSearch.Text.Length > 0 && !Globals.StringsContainedInString(dlg.ShortText, tbRootElementSearch.Text))
                {
                    tbRootElementSearch.Clear();
                    refreshMiniSearch = true;
                }


                // The dialog values are written to the entity first, then persisted with a single
                // UpdateEntityInDb call. Unit and category go through setter methods instead of
                // assignments.
                currentElement.NameColumn = dlg.ShortText;
                currentElement.NoteColumn = dlg.LongText;
                currentElement.SetUnit(dlg.Unit);
                currentElement.SetCategory(dlg.Category);
                _CurData.UpdateEntityInDb(currentElement);

                if (refreshMiniSearch)
                {
                    currentCatalogueElement = currentElement;
                }


                // Invalidating the selected rows makes cell and row formatting run again with the
                // new name, unit and category. Callers can pass false to skip the changed handler.
                gvCatalogueElements.InvalidateSelectedRows();
                if (executeChangedHandler) gvCatalogueElementsSelectionChangedHandler(gvCatalogueElements, null);

            }
            // The element is also returned when the dialog was cancelled; null comes only from the
            // checks above.
            return currentElement;
        }

        private void miRootElementCreateNew_Click(object sender, EventArgs e)
        {
            //Set Button
            UIInitializations.SetSplitButton(btRootElementAttributes, 4);

            // Check current workspace
            if (CheckCurData(ProjectTypes.Catalogue) == false) return;

            // The new element is built for the current catalogue and passed to the dialog. It is
            // added to the catalogue and the database only when the dialog returns OK; on cancel
            // it is discarded.
            Element e1 = new Element(_CurData.CurrentCatalogue);
            ElementAttributesDlg dlg = new ElementAttributesDlg(e1);

            if (dlg.ShowDialog(CheckForeGround()) == DialogResult.OK)
            {
                // The wait cursor covers adding the element and refreshing the grid, and the
                // cursor is reset at the end of the OK branch.
                Cursor = Globals.QCWaitCursor;
                e1.SetProject(_CurData.CurrentCatalogue);
                e1.NameColumn = dlg.ShortText;
                e1.NoteColumn = dlg.LongText;
                e1.SetUnit(dlg.Unit);
                e1.SetCategory(dlg.Category);

                // Added to the in-memory catalogue before the database call, and the grid is then
                // refreshed while keeping its scroll position.
                _CurData.CurrentCatalogue.Elements.Add(e1);
                _CurData.AddEntityToDb(e1);

                gvCatalogueElements.RefreshKeepScrollPos();

                // Case-insensitive check. For example, a search for "pipe" and a new element named
                // "Valve" clears the search box.
                if (tbRootElementSearch.Text.Length > 0 && !e1.Name.ToLower().Contains(tbRootElementSearch.Text.ToLower()))
                {
                    tbRootElementSearch.Clear();
                }

                currentCatalogueElement = e1;

                Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
