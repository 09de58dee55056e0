/*
 * These handlers drive two grids on the main form: the catalogue positions grid, which is filtered
 * from a free-text search box, and the project elements grid. For the project elements grid, cell
 * formatting sets colors and texts, and a change of selection updates the dependent positions
 * grid, detail labels, buttons and property control. Search words combine with AND for plain text
 * and with OR for prefixed number or flag terms. In cell formatting, colors are assigned one after
 * another, so a later matching rule overrides an earlier one. The selection handler separates
 * three cases: no current element, exactly one selected row, and several selected rows.
 */
using System.Linq;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    public partial class QuickCalcMainForm
    {
        #region Positionen-Stamm-Ansicht Events

        private void tbRootPositionSearch_TextChanged(object sender, System.EventArgs e)
        {
            // Every existing filter on the catalogue grid is removed first, so the filter built
            // from the current text fully replaces any earlier one.
            gvCataloguePositions.FilterDescriptors.Clear();

            // The current row is remembered here so that, if it is still in the grid after
            // filtering, the current catalogue position can be taken from it.
            Telerik.WinControls.UI.GridViewRowInfo oldCurrentRow = null;
            if (gvCataloguePositions.CurrentRow != null)
            {
                oldCurrentRow = gvCataloguePositions.CurrentRow;
            }

            // Splitting on single spaces yields empty entries for repeated spaces, which the
            // whitespace check below skips; for example "wall  *3" gives "wall", "" and "*3".
            string[] words = tbRootPositionSearch.Text.Split(' ');
            // Three composites are used: one ANDs the plain words, one ORs the prefixed terms, and
            // the main one ANDs those two groups together.
            Telerik.WinControls.Data.CompositeFilterDescriptor filterDescriptor = new Telerik.WinControls.Data.CompositeFilterDescriptor();
            filterDescriptor.LogicalOperator = Telerik.WinControls.Data.FilterLogicalOperator.And;
            Telerik.WinControls.Data.CompositeFilterDescriptor filterDescriptorflags = new Telerik.WinControls.Data.CompositeFilterDescriptor();
            filterDescriptorflags.LogicalOperator = Telerik.WinControls.Data.FilterLogicalOperator.Or;
            Telerik.WinControls.Data.CompositeFilterDescriptor filterDescriptorMain = new Telerik.WinControls.Data.CompositeFilterDescriptor();
            filterDescriptorMain.LogicalOperator = Telerik.WinControls.Data.FilterLogicalOperator.And;

            foreach (string word in words)
            {
                if (!string.IsNullOrWhiteSpace(word))
                {
                    // A "*" word becomes a PositionNumber prefix test and a "#" word becomes a
                    // Flag prefix test. Replace strips every occurrence of the sign, not only the
                    // leading one, so "*3*1" searches for numbers starting with "31".
                    if (word.StartsWith("*"))
                    {
                        filterDescriptorflags.FilterDescriptors.Add(new Telerik.WinControls.Data.FilterDescriptor("PositionNumber", Telerik.WinControls.Data.FilterOperator.StartsWith, word.Replace("*", "")));
                    }
                    else if (word.StartsWith("#"))
                    {
                        filterDescriptorflags.FilterDescriptors.Add(new Telerik.WinControls.Data.FilterDescriptor("Flag", Telerik.WinControls.Data.FilterOperator.StartsWith, word.Replace("#", "")));
                    }
                    else
                    {
                        // Each plain word gets its own OR group, so a word may match either number
                        // or name, but every plain word must match somewhere. Example: "wall *3
                        // #A" keeps rows whose number or name contains "wall" and whose number
                        // starts with "3" or whose flag starts with "A".
                        Telerik.WinControls.Data.CompositeFilterDescriptor filterDescriptornNumberOrName = new Telerik.WinControls.Data.CompositeFilterDescriptor();
                        filterDescriptornNumberOrName.LogicalOperator = Telerik.WinControls.Data.FilterLogicalOperator.Or;

                        filterDescriptornNumberOrName.FilterDescriptors.Add(new Telerik.WinControls.Data.FilterDescriptor("PositionNumber", Telerik.WinControls.Data.FilterOperator.Contains, word));
                        filterDescriptornNumberOrName.FilterDescriptors.Add(new Telerik.WinControls.Data.FilterDescriptor("Name", Telerik.WinControls.Data.FilterOperator.Contains, word));
                        filterDescriptor.FilterDescriptors.Add(filterDescriptornNumberOrName);
                    }
                }
            }
            // Only non-empty groups are added, so text made only of prefixed terms produces no
            // plain-word group, and the reverse.
            if (filterDescriptor.FilterDescriptors.Count > 0)
            {
                filterDescriptorMain.FilterDescriptors.Add(filterDescriptor);
            }

            if (filterDescriptorflags.FilterDescriptors.Count > 0)
            {
                filterDescriptorMain.FilterDescriptors.Add(filterDescriptorflags);
            }
            // The combined descriptor becomes the grid's first filter descriptor, either added or
            // replacing the existing first entry.
            if ((gvCataloguePositions.FilterDescriptors.Count) == 0)
            {
                gvCataloguePositions.FilterDescriptors.Add(filterDescriptorMain);
            }
            else
            {
                gvCataloguePositions.FilterDescriptors[0] = filterDescriptorMain;
            }
            // currentCataloguePosition is updated only when the remembered row is still in the
            // grid; the as cast yields null if the bound item is not a Position.
            if (oldCurrentRow != null && gvCataloguePositions.ContainsRow(oldCurrentRow))
            {
                currentCataloguePosition = oldCurrentRow.DataBoundItem as QCDatabase.Entities.Position;
            }

            // Scrolls so that the current row remains visible after the row set changed.
            gvCataloguePositions.EnsureCurrentRowVisibility();
        }

        /// <summary>
        /// Each key release in the search box moves focus to the catalogue grid.
        /// </summary>
        private void tbRootPositionSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            gvCataloguePositions.Focus();
        }

        /// <summary>
        /// Clears both the grid filters and the search text, then scrolls the current row back into
        /// view in the unfiltered list.
        /// </summary>
        private void btRootPositionClearSearchBox_Click(object sender, System.EventArgs e)
        {
            gvCataloguePositions.FilterDescriptors.Clear();
            tbRootPositionSearch.Text = "";
            gvCataloguePositions.EnsureCurrentRowVisibility();
        }
        #endregion

        #region Projekt-LVs Ansicht Events
        /// <summary>
        /// Resets the element detail area to an empty state. The positions grid is unbound, the
        /// labels are blanked and the factor is set to 0 before
        /// UpdateProjectElementPositionCalculation runs, so that calculation works from the cleared
        /// value. The description-updated button only gets its color here when the setting is
        /// enabled; otherwise it is hidden.
        /// </summary>
        private void UpdateProjectElementsWindow()
        {
            if (Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateEnabled)
            {
                btProjectElementDescriptionUpdated.ForeColor = Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateColor;
            }
            else
            {
                btProjectElementDescriptionUpdated.Visible = false;
            };

            tbProjectElementText.Text = "";
            UpdateProjectElementCalculation();

            gvProjectElementPositions.DataSource = null;
            lProjectElementPositionBuildingStep.Text = "";
            lProjectElementName.Text = "";
            lProjectElementFactorInPositionView.Text = "";

            tbProjectElementPositionFactor.Value = 0;
            UpdateProjectElementPositionCalculation();
        }

        /// <summary>
        /// Header cells only: the PriceTotalInclAdd header is right-aligned to match its numbers,
        /// and every other header is left-aligned.
        /// </summary>
        private void gvProjectElements_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridHeaderCellElement)
            {
                if (e.Column.FieldName == "PriceTotalInclAdd")
                {
                    e.CellElement.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
                }
                else
                {
                    e.CellElement.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
                }
            }
        }

        /// <summary>
        /// The configured font size is applied to every cell before any check, so cells keep a
        /// consistent size even when CheckCurData fails and formatting stops early.
        /// </summary>
        private void gvProjectElements_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            e.CellElement.Font = new System.Drawing.Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);
            if (!CheckCurData(QCDatabase.Entities.ProjectTypes.Project, false)) return;

            // The local ForeColor is reset first because RadGridView reuses cell elements while
            // scrolling; without the reset, a color set for one row would stay on whatever row
            // later reuses that element.
            e.CellElement.ResetValue(LightVisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            if (e.Column is GridViewDecimalColumn)
            {
                e.Column.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
                e.CellElement.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            }

            // Rows not bound to an Element, such as group rows, get only font and alignment.
            if (!(e.Row.DataBoundItem is QCDatabase.Entities.Element currentElement)) return;
            // Colors are applied in sequence: optional, then documentation needs update, then
            // favourite. A favourite element that is also optional is therefore shown in the
            // favourite color.
            if (currentElement.IsOptional)
            {
                e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorProjectElementAlternative;
            }

            if (currentElement.DocumentationNeedsUpdate && Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateEnabled)
            {
                e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateColor;

                // Besides coloring the cell, this shows the description-updated button when the
                // formatted row belongs to the current element.
                if (currentElement?.ElementID == currentProjectElement?.ElementID)
                {
                    btProjectElementDescriptionUpdated.Visible = true;
                }
            }

            if (currentElement.ElementID == Properties.QuickCalcSettings.Default.ProjectElementFavourite)
            {
                e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.ProjectElementFavouriteColor;
            }

            // Einstellungen für Spalte PriceTotalInclAdd
            if (e.Column.Name.Equals("PriceTotalInclAdd") && (e.Row.DataBoundItem != null))
            {
                e.CellElement.ForeColor = Globals.TheInstance.ProjectThemeColor;
                // The price is the unit total when MainFormPriceColumnsShowUnitPrice is set;
                // otherwise it is multiplied by the factor. For example, 12.5 × 4 gives 50, shown
                // with N2 and the project's short currency unit, and wrapped in parentheses when
                // the element is optional.
                double price = 0;
                if (Properties.QuickCalcSettings.Default.MainFormPriceColumnsShowUnitPrice)
                {
                    price = currentElement.PriceTotalInclAdd;
                }
                else
                {
                    price = currentElement.PriceTotalInclAdd * currentElement.Factor;
                }
                if (currentElement.IsOptional)
                {
                    e.CellElement.Text = "(" + price.ToString("N2") + " " + _CurData.CurrentProject.CurrencyUnitShort + ")";
                    e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorProjectElementAlternative;
                }
                else
                {
                    e.CellElement.Text = price.ToString("N2") + " " + _CurData.CurrentProject.CurrencyUnitShort;
                }

                // The zero and negative colors override the theme or optional color set just
                // above. Zero is checked first, so price 0 with factor -2 shows the zero color,
                // while price 10 with factor -2 shows the negative color.
                if (currentElement.PriceTotalInclAdd == 0 || currentElement.Factor == 0)
                {
                    e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorPrizeNull;
                }
                else if (currentElement.PriceTotalInclAdd < 0 || currentElement.Factor < 0)
                {
                    e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorPrizeNegative;
                }
            }

            // A Factor cell is colored when the element's factor comes from a reference element
            // row.
            if (e.Column.FieldName.Equals("Factor") && (currentElement.ReferenceElementRow != null))
            {
                e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.ElementFactorIsReferencedColor;
            }

            // Name hervorheben wenn Variablen
            if (e.Column.Name.Equals("Name") && currentElement.VariableList.Count > 0)
            {
                e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.VariablesUsedColor;
            }

            // In position search mode, the extra columns show data for the searched position
            // number. The text is trimmed and lowercased, one leading "#" is removed, and position
            // numbers must equal it exactly, ignoring case.
            if (prjElementsPositionSearchActive)
            {
                string posNr = tbProjectElementSearch.Text.Trim().ToLower();
                if (posNr.StartsWith("#"))
                {
                    posNr = posNr.Substring(1);
                }

                if (e.Column.FieldName.ToLower().Equals("posfactor") && (e.Row.DataBoundItem != null))
                {
                    // Sums the factors of all of this element's positions with that number,
                    // formatted N3. Two positions with factors 2 and 0.5 show "2.500".
                    e.CellElement.Text = currentElement.ElementPositions.Where(p => p.Position.PositionNumber.ToLower().Equals(posNr)).Sum(p => p.Factor).ToString("N3");
                }


                if (e.Column.FieldName.ToLower().Equals("posunit") && (e.Row.DataBoundItem != null))
                {
                    // The unit comes from the first project position with that number; if none
                    // exists, the cell text is left as it is.
                    QCDatabase.Entities.Position pp = _CurData.CurrentProject.Positions.FirstOrDefault(p => p.PositionNumber.ToLower().Equals(posNr));
                    if (pp != null)
                    {
                        e.CellElement.Text = pp.Unit;
                    }
                }

                if (e.Column.FieldName.ToLower().Equals("poscount") && (e.Row.DataBoundItem != null))
                {
                    // Counts how many of this element's positions carry that number; in the factor
                    // example above this is "2".
                    e.CellElement.Text = currentElement.ElementPositions.Where(p => p.Position.PositionNumber.ToLower().Equals(posNr)).Count().ToString("N0");
                }
            }
        }

        private void gvProjectElements_RowFormatting(object sender, RowFormattingEventArgs e)
        {
        }



        /// <summary>
        /// Nothing runs until _initDone is set, so selection events raised while the form is being
        /// set up are ignored.
        /// </summary>
        private void gvProjectElements_SelectionChanged(object sender, System.EventArgs e)
        {
            if (_initDone == false) return;

            // Marks that a row switch is in progress while the dependent controls are rebuilt.
            _rowSwitching = true;

            // With no current element, every dependent view is cleared, the element actions are
            // disabled and the method returns at once.
            if (currentProjectElement == null)
            {
                gvProjectElementPositions.DataSource = null;

                tbProjectElementPositionLongText.DataBindings.Clear();
                lProjectElementPositionBuildingStep.DataBindings.Clear();
                winProjectElementPositions.Caption = "";
                lProjectElementName.Text = "";
                lProjectElementFactorInPositionView.Text = "";
                lProjectElementPositionBuildingStep.Text = "";
                tbProjectElementPositionLongText.Text = "";
                tbProjectElementPositionFactor.Value = 0;
                btProjectElementDescriptions.ButtonElement.TextElement.ResetValue(LightVisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);

                SetDescriptionContentsElement(null);
                btProjectElementPhoto.Enabled = false;
                miProjectElementDuplicate.Enabled = false;
                miProjectElementReplace.Enabled = false;
                btProjectElementDescriptions.Enabled = false;
                btProjectElementMoveDown.Enabled = false;
                btProjectElementMoveUp.Enabled = false;
                rbProjectElementTextShown.Enabled = false;
                rbProjectElementCalcShown.Enabled = false;
                tbProjectElementText.IsReadOnly = true;
                tbProjectElementText.Text = "";
                btProjectElementMoveToPosition.Enabled = false;
                btProjectElementMoveFirst.Enabled = false;
                btProjectElementMoveLast.Enabled = false;
                return;
            }

            UpdateProjectElementCalculation();
            if (gvProjectElements.SelectedRows.Count == 1)
            {
                // The positions that were selected before rebinding are captured, so the same
                // items can be selected again once the grid shows the new element's positions.
                var posSelection = gvProjectElementPositions.GetSelectedRowsDataBoundItems<QCDatabase.QCDbItem>();

                gvProjectElementPositions.DataSource = currentProjectElement.ElementPositions;

                // With the only-active setting, an inactive current position makes the filter drop
                // while the positions window, or the properties window editing an
                // ElementHasPosition in project mode, is active, so that position stays visible.
                // When the elements window is active, the filter is reset to show only IsActive
                // rows.
                if (Properties.QuickCalcSettings.Default.ElePos_OnlyShowActive_Project)
                {
                    if (dockMain.ActiveWindow == winProjectElementPositions && currentProjectElementPosition.IsInActive)
                    {
                        gvProjectElementPositions.FilterDescriptors.Clear();
                    }

                    if (dockMain.ActiveWindow == winProperties && elePropCtrl.CurrentItems.Count > 0 && elePropCtrl.CurrentItems[0] is QCDatabase.Entities.ElementHasPosition && elePropCtrl.IsProjectMode && currentProjectElementPosition.IsInActive)
                    {
                        gvProjectElementPositions.FilterDescriptors.Clear();
                    }

                    if (dockMain.ActiveWindow == winProjectElements)
                    {
                        gvProjectElementPositions.FilterDescriptors.Clear();
                        gvProjectElementPositions.FilterDescriptors.Add("IsActive", Telerik.WinControls.Data.FilterOperator.IsEqualTo, true);
                    }
                }

                // The description-updated button reflects the element's flag only when the feature
                // setting is enabled; otherwise it stays hidden.
                if (Properties.QuickCalcSettings.Default.MainFormElementDocumentationNeedsUpdateEnabled)
                {
                    btProjectElementDescriptionUpdated.Visible = currentProjectElement.DocumentationNeedsUpdate;
                }
                else
                {
                    btProjectElementDescriptionUpdated.Visible = false;
                }

                lProjectElementName.Text = currentProjectElement.Name;
                lProjectElementFactorInPositionView.Text = currentProjectElement.Factor.ToString("N3") + " " + currentProjectElement.Unit;
                // The photo and description buttons take the theme color when images or
                // descriptions exist; otherwise their local color is reset to the default.
                if (currentProjectElement.ElementImages?.Count > 0)
                {
                    btProjectElementPhoto.ButtonElement.TextElement.ForeColor = Globals.TheInstance.ProjectThemeColor;
                }
                else
                {
                    btProjectElementPhoto.ButtonElement.TextElement.ResetValue(LightVisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                }

                if (currentProjectElement.DescriptionCount > 0)
                {
                    btProjectElementDescriptions.ButtonElement.TextElement.ForeColor = Globals.TheInstance.ProjectThemeColor;
                }
                else
                {
                    btProjectElementDescriptions.ButtonElement.TextElement.ResetValue(LightVisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                }

                cbProjectElementIsOptional.Checked = currentProjectElement.IsOptional;

                SetDescriptionContentsElement(currentProjectElement);

                tbProjectElementTextUpdate();
                btProjectElementPhoto.Enabled = true;
                miProjectElementDuplicate.Enabled = true;
                miProjectElementReplace.Enabled = true;
                btProjectElementDescriptions.Enabled = true;
                btProjectElementMoveDown.Enabled = true;
                btProjectElementMoveUp.Enabled = true;
                rbProjectElementTextShown.Enabled = true;
                rbProjectElementCalcShown.Enabled = true;
                // The text box is editable only while the text view radio button is checked; in
                // the calculation view it stays read-only.
                tbProjectElementText.IsReadOnly = !rbProjectElementTextShown.IsChecked;
                btProjectElementMoveToPosition.Enabled = true;
                btProjectElementMoveFirst.Enabled = true;
                btProjectElementMoveLast.Enabled = true;

                // When grouping is enabled, each group whose header equals the element's GroupID
                // is expanded, so the selected row is not hidden inside a collapsed group.
                if (Properties.QuickCalcSettings.Default.GridViewProjectElementsGrouped > 0)
                {
                    foreach (Telerik.WinControls.UI.DataGroup group in gvProjectElements.Groups)
                    {
                        if (group.Header == currentProjectElement.GroupID)
                        {
                            group.Expand();
                        }
                    }
                }

                // The row is scrolled into view only for mouse-triggered changes that did not come
                // from a scrollbar element, so scrollbar use is not followed by a jump back to the
                // row.
                if ((e is System.Windows.Forms.MouseEventArgs) && !(gvProjectElements.ElementTree.GetElementAtPoint((e as System.Windows.Forms.MouseEventArgs).Location) is RadScrollBarElement))
                {
                    gvProjectElements.CurrentRow.EnsureVisible();
                }

                // In position search mode with the elements grid focused, the current element
                // position becomes the first one whose number equals the search text. Here all
                // leading "#" signs are trimmed.
                if (prjElementsPositionSearchActive && gvProjectElements.Focused)
                {
                    string posNr = tbProjectElementSearch.Text.Trim().ToLower().TrimStart('#');
                    currentProjectElementPosition = currentProjectElement.ElementPositions.FirstOrDefault(p => p.Position.PositionNumber.ToLower() == posNr);
                }
                else
                if (gvProjectElements.Focused || _externalSelect)
                {
                    // Otherwise the previous position selection is restored by bound object; if
                    // none of those items exist for this element, the first row is selected.
                    if (GridViewHelper.SelectRowsByDataboundObjects(gvProjectElementPositions, posSelection) == 0)
                    {
                        gvProjectElementPositions.SelectIndex(0);
                    }
                }
            }
            else if (gvProjectElements.SelectedRows.Count > 1)
            {
                gvProjectElementPositions.DataSource = null;
                tbProjectElementPositionLongText.DataBindings.Clear();
                lProjectElementPositionBuildingStep.DataBindings.Clear();
                winProjectElementPositions.Caption = Properties.Resources.Text_MultipleSelection;
                lProjectElementName.Text = "";
                lProjectElementFactorInPositionView.Text = "";
                lProjectElementPositionBuildingStep.Text = "";
                tbProjectElementPositionLongText.Text = "";
                tbProjectElementPositionFactor.Value = 0;
                btProjectElementDescriptions.ButtonElement.TextElement.ResetValue(LightVisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);

                SetDescriptionContentsElement(null);
                btProjectElementPhoto.Enabled = false;
                miProjectElementDuplicate.Enabled = true;
                miProjectElementReplace.Enabled = true;
                btProjectElementDescriptions.Enabled = false;
                btProjectElementMoveDown.Enabled = false;
                btProjectElementMoveUp.Enabled = false;
                rbProjectElementTextShown.Enabled = false;
                rbProjectElementCalcShown.Enabled = false;
                tbProjectElementText.IsReadOnly = true;
                tbProjectElementText.Text = "";
                btProjectElementMoveToPosition.Enabled = false;
                btProjectElementMoveFirst.Enabled = false;
                btProjectElementMoveLast.Enabled = false;
            }
            // The property control receives all selected bound items only when the selection came
            // from the grid, an external selection or the search box, and only while the
            // properties window is visible.
            if (gvProjectElements.Focused || _externalSelect || tbProjectElementSearch.ContainsFocus)
            {
                if (IsWindowVisible(winProperties))
                {
                    elePropCtrl.SetObjects(gvProjectElements.SelectedRows.Select(r => r.DataBoundItem as QCDatabase.QCDbItem).ToList(), _CurData, gvProjectElementsSelectionChangedHandler);
                }
            }

            // When the catalogue grid has exactly one filter and it targets PositionNumber, that
            // filter is rebuilt from the positions of the selected elements, so the catalogue
            // follows the element selection.
            if (gvCataloguePositions.FilterDescriptors.Count == 1 && gvCataloguePositions.FilterDescriptors.Contains("PositionNumber"))
            {
                Positions_SetFilterFromElementPositions(gvProjectElements.GetSelectedRowsDataBoundItems<QCDatabase.Entities.Element>());
            }

            _rowSwitching = false;
        }

        /// <summary>
        /// Any add, remove or reset in an element's position collection refreshes the project
        /// views.
        /// </summary>
        private void ElementPositions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RefreshProjectViews();
        }

        /// <summary>
        /// The window caption is recomputed after filter, row and binding changes, since each of
        /// these can change the visible element rows.
        /// </summary>
        private void gvProjectElements_FilterChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            SetProjectElementWinCaption();
        }

        private void gvProjectElements_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            SetProjectElementWinCaption();
        }

        private void gvProjectElements_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            SetProjectElementWinCaption();
        }

        /// <summary>
        /// A double-click reuses the edit button's click handler, passing null for sender and event
        /// arguments.
        /// </summary>
        private void gvProjectElements_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            btProjectElementEditValue_Click(null, null);
        }

        /// <summary>
        /// A click on a group row toggles its expanded state, except when the click is in the
        /// indent column.
        /// </summary>
        private void gvProjectElements_CellClick(object sender, GridViewCellEventArgs e)
        {
            // Klick im Grid GruppierungsSpalte
            if (e.Row is GridViewGroupRowInfo && !(e.Column is GridViewIndentColumn))
            {
                (e.Row as GridViewGroupRowInfo).IsExpanded = !(e.Row as GridViewGroupRowInfo).IsExpanded;
            }
        }
        #endregion
    }
}
