/*
 * Runs the commands on the main form's project element grid and keeps the summary labels for the
 * selected rows up to date. The commands come from buttons, menu items and keys: delete,
 * duplicate, replace with a catalogue element, edit attributes, images and factors. Most handlers
 * follow the same order. They pass their entry index to UIInitializations.SetSplitButton, return
 * early when CheckCurData fails, and act on the Element items bound to the selected rows. They
 * then save through _CurData, redraw rows and call gvProjectElementsSelectionChangedHandler so the
 * dependent views follow. They share currentProjectElement, currentCatalogueElement and _CurData,
 * whose CurrentProject supplies the elements and the BML multiplier.
 */
using QCDatabase;
using QCDatabase.Entities;
using QCRadUI;
using QuickCalc.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Design;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

using static QCDatabase.QCExtensions;

namespace QuickCalc
{
    public partial class QuickCalcMainForm : Telerik.WinControls.UI.RadRibbonForm
    {
        /// <summary>
        /// Returns true only when the grid has exactly one sort descriptor and it is on SortIndex.
        /// Otherwise it offers to switch to the default sorting.
        /// </summary>
        private bool ProjectElementsSortEnabled()
        {
            bool sortingEnabled = false;

            if (gvProjectElements.SortDescriptors.Count == 1)
            {
                sortingEnabled = gvProjectElements.SortDescriptors[0].PropertyName == "SortIndex";
            }
            if (!sortingEnabled)
            {
                if (RadMessageBox.Show(
                    this,
                    Properties.Resources.Text_MovingOnlyWhenStandardSorting,
                    Properties.Resources.Title_Info,
                    MessageBoxButtons.YesNo,
                    Telerik.WinControls.RadMessageIcon.Exclamation) == DialogResult.Yes)
                {
                    // The handler is called directly with null arguments. The method still returns
                    // false afterwards, so the caller does not act on this call even when the user
                    // agrees.
                    miProjectElementDefaultSorting_Click(null, null);
                }
            }
            return sortingEnabled;
        }

        private void SetProjectElementWinCaption()
        {
            // Text and Caption both get the visible row count over the total row count. For
            // example, a filter that hides 28 of 40 rows gives "12/40".
            winProjectElements.Text = winProjectElements.Caption = String.Format(Properties.Resources.Title_ProjectElements + " {0}/{1}",
                    GridViewHelper.GetVisibleRowCount(gvProjectElements), gvProjectElements.Rows.Count);
            UpdateProjectElementCalculation();
        }

        private void UpdateProjectElementCalculation()
        {
            // Nothing is recalculated when price columns are switched off in settings, no row is
            // selected or there is no current project. In that case the labels keep their previous
            // values.
            if (!QuickCalcSettings.Default.MainFormShowPriceColums || gvProjectElements.SelectedRows.Count < 1 || _CurData.CurrentProject == null) return;
            double mainMLCalc = 0;
            double mainMLValue = 0;
            double mainOtherValue = 0;
            double mainWagesValue = 0;
            double mainTotalValue = 0;
            // Clears the local fore color, so the optional highlight set at the end of an earlier
            // run does not carry over.
            lProjectElementPriceTotalValue.LabelElement.ResetValue(Telerik.WinControls.VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            bool isOption = false;

            List<Element> selectedElements = new List<Element>();
            // With several rows selected, optional elements are left out of the sums. If every
            // selected row is optional, all of them are summed and the total is flagged as an
            // option. For example, 3 selected rows with 1 optional sum 2 elements and show "(2)".
            if (gvProjectElements.SelectedRows.Count > 1)
            {
                selectedElements = gvProjectElements.GetSelectedRowsDataBoundItems<Element>().Where(e =>
                e.IsOptional == false).ToList();
                if (selectedElements.Count == 0)
                {
                    selectedElements.AddRange(gvProjectElements.GetSelectedRowsDataBoundItems<Element>());
                    isOption = true;
                }
            }
            else
            {
                // A single selected element is always summed; its IsOptional only decides how the
                // total is displayed.
                selectedElements.AddRange(gvProjectElements.GetSelectedRowsDataBoundItems<Element>());
                if (selectedElements[0] != null)
                {
                    if (selectedElements[0].IsOptional)
                    {
                        isOption = true;
                    }
                }
            }
            foreach (Element ele in selectedElements)
            {
                if (ele != null)
                {
                    // Every amount is a per-unit value scaled by the element's Factor. For
                    // example, SumWagesTotal 0.5 with Factor 4 adds 2.0 to mainMLCalc.
                    mainMLCalc += ele.SumWagesTotal * ele.Factor;
                    mainWagesValue += ele.SumWagesTotalInclAdd * ele.Factor;
                    mainOtherValue += ele.PriceOtherInclAddTotal * ele.Factor;
                    mainMLValue += ele.PriceForeignInclAddTotal * ele.Factor;
                    mainTotalValue += ele.PriceTotalInclAdd * ele.Factor;
                }
            }
            lProjectElementsSelectedRows.Text = "(" + selectedElements.Count.ToString() + ")";
            // Sums the factors of the counted elements. Sum over nullable values skips null
            // entries.
            lProjectElementSelectedAmount.Text = string.Format("{0:N3}", selectedElements.Sum(e => e?.Factor));
            // A unit is shown only when all counted elements share one unit; mixed units show
            // "??".
            lProjectElementSelectedAmountUnit.Text = string.Format("{0}", selectedElements.Select(e => e?.Unit).Distinct().Count() == 1 ? selectedElements[0].Unit : "??");
            lProjectElementMLCalc.Text = mainMLCalc.ToString("N3");
            // This label gets the wages including additions, multiplied by the current project's
            // BML.
            lProjectElementMLValue.Text = (mainWagesValue * _CurData.CurrentProject.BML).ToString("N2");
            lProjectElementOtherValue.Text = mainOtherValue.ToString("N2");
            lProjectElementWagesValue.Text = mainMLValue.ToString("N2");
            lProjectElementPriceTotalValue.Text = mainTotalValue.ToString("N2");
            // An optional total is wrapped in parentheses, for example "(1,234.50)", and drawn in
            // the alternative color from settings.
            if (isOption)
            {
                lProjectElementPriceTotalValue.Text = "(" + lProjectElementPriceTotalValue.Text + ")";
                lProjectElementPriceTotalValue.LabelElement.ForeColor = QuickCalcSettings.Default.MainFormColorProjectElementAlternative;
            }
        }

        internal void UpdateProjectElementsFromDB()
        {
        }




        #region ProjectElementEventHandler

        /// <summary>
        /// When Globals.TheInstance.ParseSearchKeys accepts the typed key for
        /// tbProjectElementSearch, the first child row of gvCataloguePositions is made current.
        /// </summary>
        private void gvProjectElements_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Prüfung auf zulässig Zeichen
            if (Globals.TheInstance.ParseSearchKeys(e.KeyChar, tbProjectElementSearch))
            {
                // Any exception while setting the row, such as one from an empty ChildRows
                // collection, is swallowed so typing is not interrupted.
                try
                {
                    if (gvCataloguePositions.ChildRows.Count >= 0)
                    {
                        gvCataloguePositions.CurrentRow = gvCataloguePositions.ChildRows[0];
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Alt+C or F9 starts factor editing, and Delete removes the selected elements. Both reuse
        /// the button handlers with null arguments.
        /// </summary>
        private void gvProjectElements_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.Alt && e.KeyCode == Keys.C) || e.KeyCode == Keys.F9)
            {
                btProjectElementEditValue_Click(null, null);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                btProjectElementDelete_Click(null, null);
            }
        }

        /// <summary>
        /// Makes a row current, matched either by grid row index (useRowIndex) or by the bound
        /// element's SortIndex. An index above the row count is clamped to Rows.Count, and when
        /// nothing matches the current row stays as it was.
        /// </summary>
        private void SelectProjectElement(int index, bool useRowIndex = false)
        {
            if (index > gvProjectElements.Rows.Count)
            {
                index = gvProjectElements.Rows.Count;
            }
            GridViewRowInfo oldRow = gvProjectElements.CurrentRow;

            foreach (GridViewRowInfo row in gvProjectElements.Rows)
            {
                if (useRowIndex)
                {
                    if (row.Index == index)
                    {
                        gvProjectElements.CurrentRow = row;
                        break;
                    }
                }
                else
                {
                    if ((row.DataBoundItem as Element).SortIndex == index)
                    {
                        gvProjectElements.CurrentRow = row;
                        break;
                    }
                }
            }
            // An unchanged current row raises no selection event, so the handler is called by hand
            // to refresh the dependent views anyway.
            if (gvProjectElements.CurrentRow == oldRow)
            {
                gvProjectElements_SelectionChanged(null, null);
            }
            if (gvProjectElements.CurrentRow != null)
            {
                gvProjectElements.CurrentRow.EnsureVisible();
            }
            gvProjectElements.Focus();
        }

        /// <summary>
        /// Opens the image dialog for the current element. Afterwards it refreshes the selection
        /// views and redraws the selected rows so image changes appear.
        /// </summary>
        private void btProjectElementPhoto_Click(object sender, EventArgs e)
        {
            if (!CheckCurData()) return;
            if (currentProjectElement == null) return;

            ImageDlg dlg = new ImageDlg(_CurData, currentProjectElement, currentProjectElement.ElementImages, false);
            dlg.ShowDialog(CheckForeGround());
            gvProjectElementsSelectionChangedHandler(gvCatalogueElements, null);
            gvProjectElements.InvalidateSelectedRows();
        }

        /// <summary>
        /// The split button index is set before CheckCurData, so it changes even when the command
        /// returns early. The element returned by DeleteElements becomes the current one.
        /// </summary>
        private void btProjectElementDelete_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btProjectElementAttributes, 2);
            if (!CheckCurData()) return;

            currentProjectElement = DeleteElements(gvProjectElements);
            gvProjectElements.Focus();
        }

        private void btProjectElementDuplicate_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btProjectElementAttributes, 0);
            if (!CheckCurData()) return;

            // The element returned by DuplicateElements becomes the current one.
            currentProjectElement = DuplicateElements(gvProjectElements, _CurData);
        }

        /// <summary>
        /// Both a current project element and a current catalogue element are required. Each
        /// selected element is confirmed one by one and swapped for a clone of the catalogue
        /// element.
        /// </summary>
        private void btProjectElementReplace_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btProjectElementAttributes, 1);

            if (!CheckCurData()) return;
            if (currentProjectElement == null || currentCatalogueElement == null) return;
            // One check covers the whole selection. If any selected element is referenced and the
            // user answers No, nothing is changed.
            bool hasReferencingElements = false;
            foreach (Element element in gvProjectElements.GetSelectedRowsDataBoundItems<Element>())
            {
                if (element.ReferencingElements.Count > 0)
                {
                    hasReferencingElements = true;
                    break;
                }
            }
            if (hasReferencingElements && RadMessageBox.Show(
                  CheckForeGround(),
                  Properties.Resources.Text_ReplaceElementsHasReferencingElements,
                  Properties.Resources.Text_ElementHasReferencingElements,
                  MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // The scroll position is stored because replacing elements rebuilds the rows. It is
            // restored near the end if still in range.
            int oldVPosition = gvProjectElements.TableElement.VScrollBar.Value;

            // The positions grid is unbound before any element is deleted in the loop below.
            gvProjectElementPositions.DataSource = null;
            // save selected rows beacuse could be changed with new selction row
            List<Element> replacedElements = new List<Element>();
            // Data-changed notifications stay off for the whole loop. They are switched back on
            // after it and raised once at the end, so no return may be placed between these two
            // calls.
            DeactivateOnDataChangedHandler();
            foreach (Element element in gvProjectElements.GetSelectedRowsDataBoundItems<Element>())
            {
                if (RadMessageBox.Show(
                    CheckForeGround(),
                    String.Format(Properties.Resources.Text_ReplaceQuestion, element.Name, currentCatalogueElement.Name),
                    Properties.Resources.Title_Replace,
                    MessageBoxButtons.YesNo,
                    RadMessageIcon.Question) == DialogResult.Yes)
                {
                    string orgName = element.Name;

                    Element clonedElement = ReplaceProjectElementWithCatalogueElement(element, currentCatalogueElement);

                    replacedElements.Add(clonedElement);

                    // Looks for other project elements that still carry the original name, leaving
                    // out the new clone. They are offered in a multi-select list, all preselected,
                    // and each one the user keeps is replaced the same way.
                    List<Element> similarElements = _CurData.CurrentProject.Elements.Where(el => el.Name == orgName && el.ElementID != clonedElement.ElementID).ToList();

                    if (similarElements.Count > 0)
                    {
                        ElementListDlg elementListDlg = new ElementListDlg();
                        elementListDlg.AllowMultiSelect = true;
                        elementListDlg.CloseOnDoubleClick = false;
                        elementListDlg.Elements = similarElements;
                        elementListDlg.Description = Properties.Resources.Text_SelectOneOrMultipleElements;
                        elementListDlg.Title = Properties.Resources.Text_ReplaceAdditionalElements;
                        elementListDlg.ShowFactor = true;
                        elementListDlg.ShowGroup = true;
                        elementListDlg.SelectAll();
                        if (elementListDlg.ShowDialog(CheckForeGround()) == DialogResult.OK)
                        {
                            foreach (Element similarElement in elementListDlg.SelectedElements)
                            {
                                replacedElements.Add(ReplaceProjectElementWithCatalogueElement(similarElement, currentCatalogueElement));
                            }
                        }
                    }
                }
            }
            ActivateOnDataChangedHandler();
            // Called once after all replacements rather than once per replaced element.
            _CurData.CurrentProject.DeleteUnusedPositions(_CurData, false);
            gvProjectElements.InvalidateSelectedRows();
            // if element have no poisitions - inform user
            ShowElementNullPositions(replacedElements);
            // avoid selecting the replaced elements
            gvProjectElements.ClearSelection();
            // The first replacement becomes current. If nothing was replaced,
            // currentProjectElement is left unchanged.
            if (replacedElements.Count > 0)
            {
                currentProjectElement = replacedElements[0];
            }
            gvProjectElements.Focus();

            // Restores the old scroll value only if it is below the new maximum. For example, an
            // old value of 500 with a new maximum of 300 is not restored.
            if (oldVPosition < gvProjectElements.TableElement.VScrollBar.Maximum)
            {
                gvProjectElements.TableElement.VScrollBar.Value = oldVPosition;
            }
            gvProjectElementsSelectionChangedHandler(gvProjectElements, null);

            RaiseOnDataChangedHandler(ProjectTypes.Project);
        }

        /// <summary>
        /// Clones the catalogue element into the current project, taking over the original's
        /// Factor, FactorString and GroupRow. It copies the sort index and optional flag, repoints
        /// references and asks for variable values, then deletes the original. Two settings decide
        /// whether catalogue images are copied and whether the original's images are kept.
        /// </summary>
        private Element ReplaceProjectElementWithCatalogueElement(Element orgElement, Element catElement)
        {
            // The dialog result is not read here; the image choices below come from
            // QuickCalcSettings.Default.
            if (orgElement.ElementImages.Count > 0 || catElement.ElementImages.Count > 0)
            {
                var dlgImg = new ReplaceImageDlg();
                dlgImg.ShowDialog();
            }

            var result = catElement.Clone(_CurData.CurrentProject, _CurData, null, orgElement.Factor, orgElement.FactorString,
                orgElement.GroupRow, QuickCalcSettings.Default.App_ReplaceElementCopySourceImages, true, false, false);

            if (QuickCalcSettings.Default.App_ReplaceElementKeepTargetImages)
            {
                foreach (var img in orgElement.ElementImages)
                {
                    result.ElementImages.Add(img.Clone(result, _CurData));
                }
            }

            // The clone takes the original's place in SortIndex order and keeps its optional
            // status.
            result.SortIndex = orgElement.SortIndex;
            result.IsOptional = orgElement.IsOptional;
            // The favourite setting stores an ElementID. It is moved to the clone because the
            // original is deleted below.
            if (QuickCalcSettings.Default.ProjectElementFavourite == orgElement.ElementID)
            {
                QuickCalcSettings.Default.ProjectElementFavourite = result.ElementID;
            }

            // replaced references with element to selected element
            foreach (Element originalRefElement in orgElement.ReferencingElements)
            {
                // Every referencing element is pointed at the clone and saved before the original
                // is deleted.
                originalRefElement.SetReferenceElement(result);
                _CurData.UpdateEntityInDb<Element>(originalRefElement);
            }

            // if selected element has variables - set value
            if (result.GetVariables().Count() > 0)
            {
                var dlgVariables = new VariablesDlg(result, _CurData, result.Name);
                dlgVariables.ShowDialog(CheckForeGround());
            }
            orgElement.Delete(_CurData);
            return result;
        }

        /// <summary>
        /// Gathers GetNullPositions from every given element and keeps the first entry per
        /// PositionNumber. It then shows the count and a name list, with inactive ones marked, in a
        /// single message. For example, two elements that both return position number 10 list it
        /// once with count 1. No message is shown when the list is empty.
        /// </summary>
        private void ShowElementNullPositions(List<Element> eleList)
        {
            List<ElementHasPosition> allPositions = new List<ElementHasPosition>();
            foreach (Element ele in eleList)
            {
                allPositions.AddRange(ele.GetNullPositions());
            }
            if (allPositions.Count > 0)
            {
                allPositions = allPositions.GroupBy(p => p.Position.PositionNumber).Select(grp => grp.First()).ToList();

                string strInactive = "";
                foreach (ElementHasPosition pos in allPositions)
                {
                    strInactive += (pos.IsInActive ? "(" + Properties.Resources.String_Inactive.ToUpper() + ") " : "") + pos.Position.Name + Environment.NewLine;
                }
                RadMessageBox.Show(CheckForeGround(), string.Format(Properties.Resources.StringPosWithZeroPrice, allPositions.Count, strInactive), Properties.Resources.Title_Info);
            }
        }

        private void btProjectElementAttributes_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btProjectElementEdit, 0);
            if (!CheckCurData()) return;
            if (currentProjectElement == null) return;

            Element ele = currentProjectElement;
            ElementAttributesDlg dlg = new ElementAttributesDlg(ele);
            // The old name is captured before the dialog can change it, because the copy routine
            // below needs it to find same-named elements.
            string oldName = ele.Name;
            if (dlg.ShowDialog(CheckForeGround()) == DialogResult.OK)
            {
                int vPosition = gvProjectElements.TableElement.VScrollBar.Value;
                this.Cursor = Globals.QCWaitCursor;
                // If a search filter is active and the new short text no longer contains it
                // (case-insensitive), the search is cleared so the element stays visible. The
                // saved scroll value is then set to -1 so it is not restored.
                if (tbProjectElementSearch.Text.Length > 0 && !dlg.ShortText.ToLower().Contains(tbProjectElementSearch.Text.ToLower()))
                {
                    tbProjectElementSearch.Clear();
                    vPosition = -1;
                }
                // Compared before NameColumn is assigned. The scroll value is restored only when
                // it is positive and the name is unchanged.
                bool nameChanged = ele.Name != dlg.ShortText;

                ele.NameColumn = dlg.ShortText;
                ele.NoteColumn = dlg.LongText;
                ele.SetUnit(dlg.Unit);
                ele.SetCategory(dlg.Category);
                _CurData.UpdateEntityInDb<Element>(ele);
                if (dlg.SomethingChanged)
                {

                    // Runs only when the dialog reports a change. It passes the current catalogue
                    // and the old name.
                    CopyElementPositionsAndVariablesToOtherElementsWithSameName(ele, _CurData.CurrentCatalogue, oldName);
                }

                foreach (Element eleRef in ele.ReferencingElements)
                {
                    // Elements referencing this one update its name inside their calculation
                    // strings.
                    eleRef.UpdateReferenceNameInCalcString(_CurData);
                }

                if (vPosition > 0 && !nameChanged)
                {
                    gvProjectElements.TableElement.VScrollBar.Value = vPosition;
                }

                gvProjectElements.InvalidateSelectedRows();
                this.Cursor = Cursors.Default;
            }
            currentProjectElement = ele;
            gvProjectElements.Focus();
        }

        private void miProjectElementExport_Click(object sender, EventArgs e)
        {
            ExportElements(gvProjectElements.GetSelectedRowsDataBoundItems<Element>());
        }

        /// <summary>
        /// With one row selected, the dialog starts from FactorString, and the info shows the
        /// group, name, unit and note. With several rows, it starts empty with unit "*" after a
        /// confirmation, and No returns before the dialog opens. OK applies the result to every
        /// selected element through DbOps.ChangeElementsFactor.
        /// </summary>
        private void btProjectElementEditValue_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btProjectElementEdit, 2);
            if (currentProjectElement == null) return;

            Element ele = currentProjectElement;
            string calcText = "0";
            double newValue = 0;

            CalcMassDlg dlgMaßeinheit;

            if (gvProjectElements.SelectedRows.Count == 1)
            {
                string calcString = currentProjectElement.FactorString;
                if (string.IsNullOrWhiteSpace(calcString))
                {
                    // A blank FactorString falls back to the formatted Factor. For example, Factor
                    // 2.5 becomes "2.5" in the current culture.
                    calcString = currentProjectElement.Factor.ToString();
                }
                dlgMaßeinheit = new CalcMassDlg(_CurData.CurrentProject, _CurData.CurrentProject, _CurData, calcString, true);
                dlgMaßeinheit.SetCalcItem(currentProjectElement);
                dlgMaßeinheit.InfoString = "[" + currentProjectElement.GroupRow + "]  " +
                        currentProjectElement.Name + " - [" + currentProjectElement.Unit + "]";
                dlgMaßeinheit.CalcUnit = currentProjectElement.Unit;
                dlgMaßeinheit.InfoExtraString = currentProjectElement.Note;
                dlgMaßeinheit.SetCalcItem(currentProjectElement);
            }
            else
            {
                dlgMaßeinheit = new CalcMassDlg(_CurData.CurrentProject, _CurData.CurrentProject, _CurData, "", true);
                dlgMaßeinheit.InfoString = Properties.Resources.Text_MultipleSelection;
                dlgMaßeinheit.CalcUnit = "*";
                if (RadMessageBox.Show(
                    CheckForeGround(),
                    string.Format(Properties.Resources.Text_ReallyChangeMultipleElements, gvProjectElements.SelectedRows.Count),
                    Properties.Resources.Title_Info,
                    MessageBoxButtons.YesNo,
                    Telerik.WinControls.RadMessageIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            if (dlgMaßeinheit.ShowDialog(CheckForeGround()) == DialogResult.OK)
            {
                calcText = dlgMaßeinheit.CalcString;
                newValue = dlgMaßeinheit.ResultValue;
                DbOps.ChangeElementsFactor(gvProjectElements.GetSelectedRowsDataBoundItems<Element>(), newValue, calcText, _CurData);
                gvProjectElements.RefreshKeepScrollPos();
                gvProjectElementsSelectionChangedHandler(gvProjectElements, null);
                gvProjectElementPositions.RefreshKeepScrollPos();
                gvProjectElements.Focus();
            }
        }

        /// <summary>
        /// After a confirmation whose default is No, each non-null element with a non-zero Factor
        /// gets Factor 0. Its old expression is kept inside brackets. For example, "3*4" becomes "0
        /// [3*4]".
        /// </summary>
        private void miProjectElementValueSetToZero_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btProjectElementEdit, 3);

            if (!CheckCurData()) return;
            if (RadMessageBox.Show(
                CheckForeGround(),
                string.Format(Properties.Resources.Text_ReallyChangeMultipleElements, gvProjectElements.SelectedRows.Count),
                Properties.Resources.Title_Info,
                MessageBoxButtons.YesNo,
                Telerik.WinControls.RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            List<Element> elements = gvProjectElements.GetSelectedRowsDataBoundItems<Element>();

            foreach (Element element in elements)
            {
                if (element != null)
                {
                    // Elements already at zero are skipped, so repeated use does not nest the
                    // brackets.
                    if (element.Factor != 0)
                    {
                        element.FactorString = "0 [" + element.FactorString + "]";
                        element.Factor = 0;
                    }
                }
            }
            _CurData.UpdateEntitiesInDb<Element>(elements, _CurData.CurrentProject);
            gvProjectElements.InvalidateSelectedRows();
            gvProjectElementsSelectionChangedHandler(gvProjectElements, null);
        }

        /// <summary>
        /// The multiplier dialog starts at "1". Its extra info is the menu item's tooltip flattened
        /// to one line. Only Cancel aborts; the confirmation comes after the value is entered.
        /// </summary>
        private void miProjectElementValueMultiplicator_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btProjectElementEdit, 4);

            if (!CheckCurData()) return;
            List<Element> elements = gvProjectElements.GetSelectedRowsDataBoundItems<Element>();
            CalcMassDlg dlg = new CalcMassDlg(_CurData.CurrentProject, _CurData.CurrentProject, _CurData, "1", true);
            dlg.InfoString = elements.Count == 1 ? elements[0].Name : Properties.Resources.Text_MultipleSelection;
            dlg.CalcUnit = elements.Count == 1 ? elements[0].Unit : "";
            dlg.InfoExtraString = miProjectElementValueMultiplicator.ToolTipText.Replace(Environment.NewLine, " ").Replace("\n", " ");

            if (dlg.ShowDialog() == DialogResult.Cancel) return;
            if (RadMessageBox.Show(
                string.Format(Properties.Resources.Text_ReallyChangeMultipleElements, elements.Count),
                Properties.Resources.Title_Info,
                MessageBoxButtons.YesNo,
                Telerik.WinControls.RadMessageIcon.Question) == DialogResult.No)
            {
                return;
            }

            foreach (Element element in elements)
            {
                if (element != null)
                {
                    if (element.Factor != 0)
                    {
                        // Wraps the existing expression. For example, FactorString "2+3" with
                        // multiplier "4" gives "(2+3) * (4)", which CalculateFactor evaluates to
                        // 20; a blank FactorString uses Factor instead. Elements with Factor 0 are
                        // skipped, so a "0 [...]" text stays as it is.
                        element.FactorString = "(" + (string.IsNullOrWhiteSpace(element.FactorString) ? element.Factor.ToString() : element.FactorString) + ") * (" + dlg.CalcString + ")";
                        element.Factor = element.CalculateFactor();
                    }
                }
            }
            _CurData.UpdateEntitiesInDb<Element>(elements);
            gvProjectElements.InvalidateVisibleRows();
            gvProjectElementsSelectionChangedHandler(gvProjectElements, null);
        }

        /// <summary>
        /// After a confirmation whose default is No, substitutes values for variables only in
        /// elements whose FactorString is not blank. It then saves and refreshes like the zero
        /// command.
        /// </summary>
        private void miProjectElementReplaceVariableWithValue_Click(object sender, EventArgs e)
        {
            UIInitializations.SetSplitButton(btProjectElementEdit, 5);

            if (!CheckCurData()) return;
            if (RadMessageBox.Show(
                CheckForeGround(),
                string.Format(Properties.Resources.Text_ReallyChangeMultipleElements, gvProjectElements.SelectedRows.Count),
                Properties.Resources.Title_Info,
                MessageBoxButtons.YesNo,
                Telerik.WinControls.RadMessageIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            List<Element> elements = gvProjectElements.GetSelectedRowsDataBoundItems<Element>();

            foreach (Element element in elements)
            {
                if (element != null)
                {
                    if (!string.IsNullOrWhiteSpace(element.FactorString))
                    {
                        element.ReplaceVariablesInFactorWithValues();
                    }
                }
            }
            _CurData.UpdateEntitiesInDb<Element>(elements, _CurData.CurrentProject);
            gvProjectElements.InvalidateSelectedRows();
            gvProjectElementsSelectionChangedHandler(gvProjectElements, null);
        }

        #endregion

    }
}
