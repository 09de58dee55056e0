/*
 * Implements the running-sum tool, position-attribute editing, Excel export and context menus of
 * the LV dialog, all driven by the gvLV grid. The sum keeps its entries in the shared curSumValues
 * list: UpdateCurSum adds or removes entries and then rebuilds the total and its tooltip, and the
 * sum buttons and keys feed it. The attribute dialog reloads _AllElePos and refills the lists,
 * then restores the selection and scroll position. The export reads _AllElePos and writes it as
 * nested group, LB-group and position rows, plus a sheet of project fields.
 */
using OfficeOpenXml;
using QCDatabase;
using QCDatabase.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    public partial class LVDlg : RadForm
    {
        /// <summary>
        /// Adds or removes running-sum entries and then recomputes the total. "+" or "-" appends
        /// one entry per selected row as [operation, GroupNumber, LBPosNumber, PosTitle,
        /// TotalAmount]. "0" removes every entry whose three key columns match the current row. Any
        /// other operation string is stored as is and later subtracted. With no current row,
        /// nothing happens, even for "+" or "-".
        /// </summary>
        private void UpdateCurSum(string operation)
        {
            #region EXCLUDE
            if (gvLV.CurrentRow == null) return;
            if (curSumValues == null) curSumValues = new List<List<object>>();
            // The same row can be added several times, so it counts once per addition.
            if (operation != "0")
            {
                foreach (GridViewDataRowInfo row in gvLV.SelectedRows)
                {
                    List<object> item = new List<object>();
                    item.Add(operation);
                    item.Add(row.Cells["GroupNumber"].Value.ToString());
                    item.Add(row.Cells["LBPosNumber"].Value.ToString());
                    item.Add(row.Cells["PosTitle"].Value.ToString());
                    item.Add((double)row.Cells["TotalAmount"].Value);
                    curSumValues.Add(item);
                }
            }
            else
            {
                // Runs backwards so that removing an entry does not shift entries that are still
                // unvisited.
                for (int i = curSumValues.Count - 1; i >= 0; i--)
                {
                    List<object> o = curSumValues[i];
                    if (o[1].Equals(gvLV.CurrentRow.Cells["GroupNumber"].Value.ToString()) && o[2].Equals(gvLV.CurrentRow.Cells["LBPosNumber"].Value.ToString()) && o[3].Equals(gvLV.CurrentRow.Cells["PosTitle"].Value.ToString()))
                    {
                        curSumValues.Remove(o);
                    }
                }
            }


            // The tooltip is rebuilt from the whole list on every call, so it always matches the
            // entries in order.
            string titleString = Properties.Resources.ToolTip_LVDlgTextBoxSum + Environment.NewLine +  Environment.NewLine;
            double result = 0;
            foreach (List<object> o in curSumValues)
            {
                // Chooses the tab count so amounts of different widths line up. "12.50" is 5
                // characters and gets three tabs, while "1,234.56" is 8 characters and gets two.
                if (String.Format("{0:N2}", o[4]).Length < 7)
                {
                    titleString = titleString + string.Format("{0} {3:N2}\t\t\t: {1} {2}", o[0], o[1], o[3], o[4]) + Environment.NewLine;
                }
                else
                {
                    titleString = titleString + string.Format("{0} {3:N2}\t\t: {1} {2}", o[0], o[1], o[3], o[4]) + Environment.NewLine;
                }
                // Only "+" adds. Every other operation subtracts, so entries ["+",…,100] and
                // ["-",…,30] give 70.00.
                if (o[0].Equals("+"))
                {
                    result += (double)o[4];
                }
                else result -= (double)o[4];
            }

            tbSum.Text = result.ToString("N2");
            tbSum.TextBoxElement.ToolTipText = titleString;
            ((RadTextBoxElement)tbSum.RootElement.Children[0]).TextBoxItem.AutoToolTip = true;
            ((RadTextBoxElement)tbSum.RootElement.Children[0]).TextBoxItem.ToolTipText = titleString;
            tbSum.ShowItemToolTips = true;

            // Refresh resets the vertical scroll bar, so its value is saved first and put back
            // afterwards, and the current row is kept in view.
            int keepOffset = gvLV.TableElement.VScrollBar.Value;
            gvLV.MasterTemplate.Refresh();
            gvLV.TableElement.VScrollBar.Value = keepOffset;
            if (gvLV.CurrentRow != null) gvLV.CurrentRow.EnsureVisible();
            #endregion
        }

        private void btSumSubstract_Click(object sender, EventArgs e)
        {
            UpdateCurSum("-");
        }

        private void btSumAdd_Click(object sender, EventArgs e)
        {
            UpdateCurSum("+");
        }

        /// <summary>
        /// Empties the running sum and blanks its tooltips. Auto tooltips are switched off so the
        /// cleared text box shows nothing.
        /// </summary>
        private void btSumClear_Click(object sender, EventArgs e)
        {
            #region EXCLUDE
            tbSum.Text = "";
            curSumValues = new List<List<object>>();
            gvLV.RefreshKeepScrollPos();
            // The tooltip text is a single space rather than empty.
            tbSum.TextBoxElement.ToolTipText = " ";
            ((RadTextBoxElement)tbSum.RootElement.Children[0]).TextBoxItem.AutoToolTip = false;
            ((RadTextBoxElement)tbSum.RootElement.Children[0]).TextBoxItem.ToolTipText = " ";
            #endregion
        }

        /// <summary>
        /// Keyboard shortcuts for the sum: plus adds the selection, minus subtracts it, Delete
        /// removes all entries of the current row.
        /// </summary>
        private void gvLV_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus) UpdateCurSum("+");
            if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus) UpdateCurSum("-");
            if (e.KeyCode == Keys.Delete) UpdateCurSum("0");
        }

        /// <summary>
        /// Opens the position dialog for the positions behind the selected rows. After OK, it
        /// reloads the element positions and refills every list, then reselects the same positions.
        /// </summary>
        private void btPositionAttributes_Click(object sender, EventArgs e)
        {
            #region EXCLUDE
            List<Position> posList = new List<Position>();
            foreach (GridViewRowInfo row in gvLV.SelectedRows)
            {
                // Matches positions by LBPosNumber, and only the first match per selected row is
                // used. Several selected rows with the same number add that position more than
                // once.
                var poss = _CurData.CurrentProject.Positions.Where(p => p.PositionNumber == row.Cells["LBPosNumber"].Value.ToString()).ToList();
                if (poss != null && poss.Count() > 0)
                {
                    posList.Add(poss[0]);
                }
            }

            if (posList.Count == 0) return;
            int keepOffset = gvLV.TableElement.VScrollBar.Value;

            // The dialog is created once and reused on later calls.
            if (_posDlg == null) _posDlg = new PositionRowDlg(_CurData, false);
            // Sender is set to this form before showing. After OK it is reset to false, but on
            // Cancel it stays set to this form.
            _posDlg.Sender = this;
            // Jumps to a position only when exactly one is selected. With several, the dialog
            // keeps whatever position it showed before.
            if (posList.Count == 1) _posDlg.SwitchPosition(posList[0]);
            _posDlg.ShowDialog();
            if (!_posDlg.UserClickedOK) return;
            _posDlg.Sender = false;

            this.Cursor = Globals.QCWaitCursor;

            // Reloads only element positions that are neither optional nor constrained. The export
            // reads this same list.
            _AllElePos = _CurData.CurrentProject.ElementPositions.Where(ep => !ep.Element.IsOptional && !ep.IsConstrained).ToList();
            FillPositionList();
            FillResultList();
            FillResultListGroup();
            FillLabels();


            List<string> selPosNumbers = new List<string>();
            foreach (Position p in posList)
            {
                selPosNumbers.Add(p.PositionNumber);
            }

            SelectByPosNumber(gvLV, selPosNumbers);
            // The rows were rebuilt, so the saved offset is clamped to the new scroll maximum.
            gvLV.TableElement.VScrollBar.Value = Math.Min(keepOffset, gvLV.TableElement.VScrollBar.Maximum);
            if (gvLV.CurrentRow != null) gvLV.CurrentRow.EnsureVisible();


            this.Cursor = Cursors.Default;
            #endregion
        }

        /// <summary>
        /// Selects the rows whose LBPosNumber is in selItems, checking top-level rows and their
        /// direct children. Deeper levels are not visited. Every visited row not in the list is
        /// deselected.
        /// </summary>
        void SelectByPosNumber(RadGridView gv, List<string> selItems)
        {
            #region EXCLUDE
            gv.ClearSelection();
            foreach (GridViewRowInfo rowGroup in gv.ChildRows)
            {
                if (rowGroup.HasChildRows())
                {
                    foreach (GridViewRowInfo rowPos in rowGroup.ChildRows)
                    {
                        rowPos.IsSelected = false;
                        if (selItems.Contains(rowPos.Cells["LBPosNumber"].Value.ToString()))
                        {
                            rowPos.IsSelected = true;
                        }
                    }
                }

                rowGroup.IsSelected = false;
                if (selItems.Contains(rowGroup.Cells["LBPosNumber"].Value.ToString()))
                {
                    rowGroup.IsSelected = true;
                }
            }
            #endregion
        }

        /// <summary>
        /// Exports the work list to an .xlsx file chosen by the user. The file has a "Positions"
        /// sheet of group, LB-group and position rows and a "ProjectInfo" sheet. Nothing happens
        /// unless the activation check passes and the save dialog returns OK.
        /// </summary>
        private void btExportLV_Click(object sender, EventArgs e)
        {
            #region EXCLUDE
            if (Globals.TheInstance.IsActivatedWithDemoMessage() == false) return;

            SaveFileDialog f = new SaveFileDialog();
            f.Filter = "Excel (*.xlsx)|*.xlsx";
            f.DefaultExt = "xlsx";
            f.FileName = _CurData.CurrentProject.Name + " - Transfer";
            f.AddExtension = true;
            if (f.ShowDialog() != DialogResult.OK) return;

            using (var p = new ExcelPackage())
            {
                p.Workbook.Properties.Author = "QuickCalc";
                p.Workbook.Properties.Title = _CurData.CurrentProject.Name + " - Transfer";
                var sheet1 = p.Workbook.Worksheets.Add("Positions");

                // Groups element positions by group (only when grouping by step is checked),
                // building step, position number and name. TotalAmount sums Factor times
                // Element.Factor over the group. Unit, prices, text and flags come from the first
                // member.
                var dataPos = from pos in _AllElePos
                              where !pos.Element.IsOptional && !pos.IsInActive
                              orderby pos.Element.GroupID, pos.Position.PositionNumber
                              group pos by new { GroupNumber = cbGroupByStep.Checked ? pos.Element.GroupID : "", Step = pos.Position.BuildingStep, PositionNumber = pos.Position.PositionNumber, Name = pos.Position.Name } into posSummary
                              select new
                              {
                                  GroupNumber = posSummary.Key.GroupNumber,
                                  LBPosGroup = posSummary.Key.PositionNumber.Substring(0, 2),
                                  LBPosNumber = posSummary.Key.PositionNumber,
                                  PosTitle = posSummary.Key.Name,
                                  TotalAmount = posSummary.Sum(x => (x.Factor * x.Element.Factor)),
                                  PosUnit = posSummary.First().Position.Unit,
                                  Wages = posSummary.First().Position.PriceWagesInclAddTotal,
                                  Other = posSummary.First().Position.PriceOtherInclAddTotal,
                                  LongText = posSummary.First().Position.Description,
                                  Classification = posSummary.First().Position.ClassificationLong,
                                  BuildingStep = posSummary.First().Position.BuildingStep,
                                  Flag = posSummary.First().Position.Flag
                              };

                // Same projection as dataPos, but ordered only by position number. This one is
                // used when grouping by step is unchecked.
                var dataPos2 = from pos in _AllElePos
                               where !pos.Element.IsOptional && !pos.IsInActive
                               orderby pos.Position.PositionNumber
                               group pos by new { GroupNumber = cbGroupByStep.Checked ? pos.Element.GroupID : "", Step = pos.Position.BuildingStep, PositionNumber = pos.Position.PositionNumber, Name = pos.Position.Name } into posSummary
                               select new
                               {
                                   GroupNumber = posSummary.Key.GroupNumber,
                                   LBPosGroup = posSummary.Key.PositionNumber.Substring(0, 2),
                                   LBPosNumber = posSummary.Key.PositionNumber,
                                   PosTitle = posSummary.Key.Name,
                                   TotalAmount = posSummary.Sum(x => (x.Factor * x.Element.Factor)),
                                   PosUnit = posSummary.First().Position.Unit,
                                   Wages = posSummary.First().Position.PriceWagesInclAddTotal,
                                   Other = posSummary.First().Position.PriceOtherInclAddTotal,
                                   LongText = posSummary.First().Position.Description,
                                   Classification = posSummary.First().Position.ClassificationLong,
                                   BuildingStep = posSummary.First().Position.BuildingStep,
                                   Flag = posSummary.First().Position.Flag
                               };


                // Track the last group and LB group written, so a header row is emitted only when
                // one of them changes.
                string curGroup = "";
                string curMainGroupNumber = "";
                int mGCount = 0;
                string curLG = "";
                string realLGNumber = "";

                int i = 1;
                sheet1.Cells[i, 1].Value = Properties.Resources.Title_LBPosNumber;
                sheet1.Cells[i, 2].Value = Properties.Resources.Title_ShortName;
                sheet1.Cells[i, 3].Value = Properties.Resources.Title_ProjectElementFactor;
                sheet1.Cells[i, 4].Value = Properties.Resources.Title_Unit;
                sheet1.Cells[i, 5].Value = Properties.Resources.Title_WagesBrutto;
                sheet1.Cells[i, 6].Value = Properties.Resources.Title_OtherBrutto;
                sheet1.Cells[i, 7].Value = "Satzart";
                sheet1.Cells[i, 8].Value = "Langtext";
                sheet1.Cells[i, 9].Value = Properties.Resources.Title_Classification;
                sheet1.Cells[i, 10].Value = Properties.Resources.Title_BuildingStep;
                sheet1.Cells[i, 11].Value = Properties.Resources.Title_Flag;
                // When grouping is unchecked, every GroupNumber is "" and equals the initial
                // curGroup. No "OG" rows are then written and curMainGroupNumber stays "", so
                // numbers are not prefixed.
                foreach (var row in cbGroupByStep.Checked ? dataPos : dataPos2)
                {
                    i++;

                    // A new group writes an "OG" header row and resets curLG. The first LB group
                    // of the new group then gets its own "LG" row even if its code matches the
                    // previous group's.
                    if (row.GroupNumber != curGroup)
                    {
                        curGroup = row.GroupNumber;

                        mGCount++;
                        // Either numbers the groups 01, 02, … in export order, or takes the first
                        // two characters of the group ID.
                        if (Properties.QuickCalcSettings.Default.LVDialogIncrementalNumbering)
                        {
                            curMainGroupNumber = String.Format("{0:00}", mGCount);
                        }
                        else
                        {
                            curMainGroupNumber = curGroup.Substring(0, 2);
                        }

                        sheet1.Cells[i, 1].Value = curMainGroupNumber;
                        // A group with no matching ElementGroup gets an empty description.
                        ElementGroup grouping = _CurData.CurrentProject.ElementGroups.FirstOrDefault(g => g.ElementGroupID == curGroup);
                        string groupingDesc = "";
                        if (grouping != null) groupingDesc = grouping.Description;
                        sheet1.Cells[i, 2].Value = groupingDesc.ToUpper();
                        sheet1.Cells[i, 7].Value = "OG";
                        curLG = "";
                        i++;
                    }

                    // With incremental numbering, the second group and position "0312" give an LG
                    // row "02"+"03" = "0203" and a position row "020312".
                    if (row.LBPosGroup != curLG)
                    {
                        curLG = row.LBPosGroup;
                        realLGNumber = curMainGroupNumber + curLG;
                        sheet1.Cells[i, 1].Value = realLGNumber;

                        LBGroup lbGroup = _CurData.CurrentProject.LBGroups.FirstOrDefault(g => g.LBGroupID == curLG);
                        string lbDesc = "";
                        if (lbGroup != null) lbDesc = lbGroup.LongName;
                        sheet1.Cells[i, 2].Value = lbDesc.ToUpper();
                        sheet1.Cells[i, 7].Value = "LG";
                        i++;
                    }

                    // Position rows leave column 7 empty. Only header rows carry the "OG" or "LG"
                    // marker there.
                    sheet1.Cells[i, 1].Value = curMainGroupNumber + row.LBPosNumber;
                    sheet1.Cells[i, 2].Value = row.PosTitle;
                    sheet1.Cells[i, 3].Value = row.TotalAmount;
                    sheet1.Cells[i, 4].Value = row.PosUnit;
                    sheet1.Cells[i, 5].Value = row.Wages;
                    sheet1.Cells[i, 6].Value = row.Other;
                    sheet1.Cells[i, 8].Value = row.LongText;
                    sheet1.Cells[i, 9].Value = row.Classification;
                    sheet1.Cells[i, 10].Value = row.BuildingStep;
                    sheet1.Cells[i, 11].Value = row.Flag;

                }

                // Writes project fields as label/value pairs, one pair per row in columns 1 and 2.
                var sheet2 = p.Workbook.Worksheets.Add("ProjectInfo");
                sheet2.Cells[1, 1].Value = "Name";
                sheet2.Cells[1, 2].Value = _CurData.CurrentProject.Name;
                sheet2.Cells[2, 1].Value = "additional Text";
                sheet2.Cells[2, 2].Value = _CurData.CurrentProject.Note;
                sheet2.Cells[3, 1].Value = "Description";
                sheet2.Cells[3, 2].Value = _CurData.CurrentProject.Description;
                sheet2.Cells[4, 1].Value = "Currency";
                sheet2.Cells[4, 2].Value = _CurData.CurrentProject.CurrencyUnit;
                sheet2.Cells[5, 1].Value = "VAT";
                sheet2.Cells[5, 2].Value = _CurData.CurrentProject.VAT;
                sheet2.Cells[6, 1].Value = "Discount";
                sheet2.Cells[6, 2].Value = _CurData.CurrentProject.Discount;

                // Any existing file is deleted first, so the workbook bytes replace it completely.
                if (File.Exists(f.FileName)) File.Delete(f.FileName);
                var data = p.GetAsByteArray();
                File.WriteAllBytes(f.FileName, data);
            }

            // Success is judged only by whether the file exists after writing.
            if (File.Exists(f.FileName))
            {
                RadMessageBox.Show(String.Format(Properties.Resources.StringExportFinishedSuccess, f.FileName));
            }
            else
            {
                RadMessageBox.Show(String.Format(Properties.Resources.StringExportFinishedError, f.FileName));
            }
            #endregion
        }

        /// <summary>
        /// Adds the default grid items, then, only for data cells, swaps in the list's own menu.
        /// Position info and attributes are disabled when any selected row is a summary row.
        /// </summary>
        private void gvLV_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            #region EXCLUDE
            GridViewExtensions.SetQCDefaultMenuItems(e.ContextMenu);

            if (!(e.ContextMenuProvider is GridDataCellElement))
            {
                return;
            }

            bool onlyPos = gvLV.SelectedRows.Where(r => r is GridViewSummaryRowInfo).Count() == 0;
            // Menu items are found by matching the text of the corresponding toolbar button, so
            // their captions must stay identical.
            cmLV.Items.FirstOrDefault(i => i.Text == btEstimatesShowPositionInfo.Text).Enabled = onlyPos;
            cmLV.Items.FirstOrDefault(i => i.Text == btPositionAttributes.Text).Enabled = onlyPos;
            ((cmLV.Items.FirstOrDefault(i => i is RadMenuHostItem && (i as RadMenuHostItem).HostedControl is RadCheckBox && (i as RadMenuHostItem).HostedControl.Text == cbGroupByStep.Text) as RadMenuHostItem).HostedControl as RadCheckBox).Checked = cbGroupByStep.Checked;

            e.ContextMenu = this.cmLV.DropDown;
            #endregion
        }

        /// <summary>
        /// For data cells of the LB-group results grid, replaces the default menu with cmResultLG.
        /// Other elements keep the default items.
        /// </summary>
        private void gvResultsByLG_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            #region EXCLUDE
            GridViewExtensions.SetQCDefaultMenuItems(e.ContextMenu);

            if (!(e.ContextMenuProvider is GridDataCellElement))
            {
                return;
            }

            e.ContextMenu = this.cmResultLG.DropDown;
            #endregion
        }

        /// <summary>
        /// For data cells of the group results grid, replaces the default menu with cmResultGroup.
        /// Other elements keep the default items.
        /// </summary>
        private void gvResultsByGroup_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            #region EXCLUDE
            GridViewExtensions.SetQCDefaultMenuItems(e.ContextMenu);

            if (!(e.ContextMenuProvider is GridDataCellElement))
            {
                return;
            }

            e.ContextMenu = this.cmResultGroup.DropDown;
            #endregion
        }

        /// <summary>
        /// Reloads all dialog data through UpdateData.
        /// </summary>
        private void btRefresh_Click(object sender, EventArgs e)
        {
            #region EXCLUDE
            UpdateData();
            #endregion
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the form's component container when disposing explicitly, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
