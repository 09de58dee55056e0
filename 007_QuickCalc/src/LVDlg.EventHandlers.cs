/*
 * Event handlers and display logic for the position-list dialog, which shows the current project's
 * element positions in the grid gvLV alongside result grids, summary labels and a property grid.
 * The list _AllElePos, filtered from _CurData.CurrentProject, feeds the totals in FillLabels, and
 * the Fill methods rebuild the grids from it. Selecting rows in gvLV highlights the matching rows
 * in gvResultsByLG and gvResultsByGroup, fills the group labels and hands the matching project
 * positions to propsPos. Load restores layout from QuickCalcSettings and sets _isInitialized
 * before the first selection pass; FormClosing writes that layout back and either closes or only
 * hides the dialog, depending on LVDialogOpenModal.
 */
using QCDatabase;
using QCDatabase.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace QuickCalc {
    public partial class LVDlg : RadForm {

        /// <summary>
        /// Recomputes every summary label from _AllElePos, weighting each position's amounts by
        /// both the element's Factor and the element-position's own Factor. Example: sum 10,000,
        /// Discount 5, VAT 19 gives discount value 500, discounted total 10,500 and gross total
        /// 12,495 when UseDiscount is set.
        /// </summary>
        private void FillLabels() {
            var curSumPriceStandardBML = _AllElePos.Sum(p => p.Position.PriceTotalInclAdd * p.Element.Factor * p.Factor);

            // The discount value is computed whether or not UseDiscount is set; only the labels
            // below choose between the plain and the discounted sum.
            var curDiscountValue = curSumPriceStandardBML / 100 * _CurData.CurrentProject.Discount;
            var curSumPriceStandardBMLDiscount = curSumPriceStandardBML + curDiscountValue;

            lTotalWagesValue.Text           = _AllElePos.Sum(p => p.Position.PriceWagesInclAddTotal * p.Element.Factor * p.Factor).ToString("N2");
            lTotalOtherValue.Text           = _AllElePos.Sum(p => p.Position.PriceOtherInclAddTotal * p.Element.Factor * p.Factor).ToString("N2");
            lProjectTotalIncVatValue.Text   = _CurData.CurrentProject.UseDiscount
                                                    ? (curSumPriceStandardBMLDiscount * (1.0 + _CurData.CurrentProject.VAT / 100.0)).ToString("N2")
                                                    : (curSumPriceStandardBML * (1.0 + _CurData.CurrentProject.VAT / 100.0)).ToString("N2");
            // The net total label always shows the sum before any discount, unlike the gross,
            // per-area, per-volume and VAT labels.
            lProjectTotalExVatValue.Text    = curSumPriceStandardBML.ToString("N2");
            // The per-area price is only shown when the project defines the variable "nfl";
            // otherwise both labels show a dash.
            if (_CurData.CurrentProject.VariableList.ContainsKey("nfl")) {
                lSquareMeterPriceValue.Text     = _CurData.CurrentProject.UseDiscount
                                                        ? (curSumPriceStandardBMLDiscount / _CurData.CurrentProject.VariableList["nfl"]).ToString("N2")
                                                        : (curSumPriceStandardBML / _CurData.CurrentProject.VariableList["nfl"]).ToString("N2");
                lSquareMeterPriceNFL.Text       = _CurData.CurrentProject.VariableList["nfl"].ToString("N2");
            }
            else {
                lSquareMeterPriceValue.Text     = "-";
                lSquareMeterPriceNFL.Text       = "-";
            }
            // Same rule for the per-volume price, which depends on the project variable "ubr".
            if (_CurData.CurrentProject.VariableList.ContainsKey("ubr")) {
                lCubicMeterPriceValue.Text  = _CurData.CurrentProject.UseDiscount
                                                    ? (curSumPriceStandardBMLDiscount / _CurData.CurrentProject.VariableList["ubr"]).ToString("N2")
                                                    : (curSumPriceStandardBML / _CurData.CurrentProject.VariableList["ubr"]).ToString("N2");
                lCubicMeterPriceUBR.Text       = _CurData.CurrentProject.VariableList["ubr"].ToString("N2");
            }
            else {
                lCubicMeterPriceValue.Text  = "-";
                lCubicMeterPriceUBR.Text       = "-";
            }

            // Hours are the sum of each position's WageAvarage, scaled by the same two factors as
            // the prices.
            lCalcHoursValue.Text            = _AllElePos.Sum(p => p.Position.WageAvarage * p.Element.Factor * p.Factor).ToString("N2");

            lVATPercentage.Text             = String.Format("{0:N0}%", _CurData.CurrentProject.VAT);
            lVATValue.Text                  = _CurData.CurrentProject.UseDiscount
                                                    ? (curSumPriceStandardBMLDiscount * (_CurData.CurrentProject.VAT / 100.0)).ToString("N2")
                                                    : (curSumPriceStandardBML * (_CurData.CurrentProject.VAT / 100.0)).ToString("N2");
            
            lDiscountPercentage.Text        = _CurData.CurrentProject.UseDiscount
                                                    ? String.Format("{0}%", _CurData.CurrentProject.Discount.ToString("N0"))
                                                    : "0%";
            // Repeats the discount formula from the top of the method rather than reusing
            // curDiscountValue; both give the same number.
            lDiscountValue.Text             = _CurData.CurrentProject.UseDiscount
                                                    ? (curSumPriceStandardBML / 100.0 * _CurData.CurrentProject.Discount).ToString("N2")
                                                    : (0).ToString("N2");
            lTotalInclDiscountValue.Text    = _CurData.CurrentProject.UseDiscount
                                                    ? curSumPriceStandardBMLDiscount.ToString("N2")
                                                    : curSumPriceStandardBML.ToString("N2");

            // String.Compare is culture-aware, so this keeps position numbers sorting after "00"
            // and before "20": "001" and "19.5" are kept, while "00", "20" and "200" are left out.
            var curSumAplha0099 = _AllElePos.Where(p => String.Compare(p.Position.PositionNumber, "00") > 0
                                                     && String.Compare(p.Position.PositionNumber, "20") < 0)
                                            .Sum(p => p.Position.PriceTotalInclAdd * p.Element.Factor * p.Factor);
            // Whatever falls outside that range goes to the second share, so the two values always
            // add up to the undiscounted total.
            var curSumOtherLB = curSumPriceStandardBML - curSumAplha0099;
            lPartBMValue.Text                 = curSumAplha0099.ToString("N2");
            lPartBMPercent.Text               = (100.0 * curSumAplha0099 / curSumPriceStandardBML).ToString("N2") + " %";
            lPartPRValue.Text                 = curSumOtherLB.ToString("N2");
            lPartPRPercent.Text               = (100.0 * curSumOtherLB / curSumPriceStandardBML).ToString("N2") + " %";
        }

        /// <summary>
        /// Makes the row of gvResultsByLG whose first cell starts with lv the current row and
        /// scrolls it into view. Every matching row is set in turn, so the last match wins; any
        /// exception while walking the rows is swallowed.
        /// </summary>
        private void SetGvResultLGCurrent(string lv) {
            try {
                foreach (var lvgVI in gvResultsByLG.ChildRows) {
                    if (lvgVI.Cells[0].Value.ToString().StartsWith(lv)) {
                        gvResultsByLG.CurrentRow = lvgVI;
                        gvResultsByLG.CurrentRow.EnsureVisible();
                    }
                }
            }
            catch {
            }
        }
        /// <summary>
        /// Same as SetGvResultLGCurrent for gvResultsByGroup, but the first cell must equal group
        /// exactly instead of starting with it.
        /// </summary>
        private void SetGvResultGroupCurrent(string group) {
            try {
                foreach (var lvgVI in gvResultsByGroup.ChildRows) {
                    if (lvgVI.Cells[0].Value.ToString().Equals(group)) {
                        gvResultsByGroup.CurrentRow = lvgVI;
                        gvResultsByGroup.CurrentRow.EnsureVisible();
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Runs for every visible cell of gvLV. It sets font and alignment first, stops early for
        /// empty cells and for rows without a bound item, and then applies the price and count
        /// colouring and the price-set highlighting.
        /// </summary>
        private void gvLV_CellFormatting(object sender, CellFormattingEventArgs e) {
            // Overide default font size behavior
            e.CellElement.Font = new Font(e.CellElement.Font.Name, Globals.TheInstance.GridView_FontSize);

            // Header and summary cells are aligned by column type here because the value-based
            // alignment below only applies to cells whose value parses as a number.
            if (e.CellElement is GridHeaderCellElement || e.CellElement is GridSummaryCellElement) {
                if (e.Column is GridViewDecimalColumn) {
                    e.CellElement.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
                }
                else {
                    e.CellElement.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
                }
            }

            // Cells with no value keep the default look; the gauge, colour and highlight steps
            // below are skipped for them.
            if (e.CellElement.Value == null) {
                return;
            }

            // Numeric cells show zero as blank, the ImageCount column without decimals and all
            // others with two decimals; the value is parsed back from its string form, so a value
            // that does not parse keeps its default text.
            if (e.Column is GridViewDecimalColumn) {
                double curVal = 0;
                if (Double.TryParse(e.CellElement.Value.ToString(), out curVal)) {
                    e.Column.HeaderTextAlignment      = System.Drawing.ContentAlignment.MiddleRight;
                    e.CellElement.TextAlignment       = System.Drawing.ContentAlignment.MiddleRight;
                    if (curVal == 0) {
                        e.CellElement.Text            = "";
                    }
                    else if (e.Column.Name == "ImageCount") {
                        e.CellElement.Text            = (curVal).ToString("N0");
                    }
                    else {
                        e.CellElement.Text            = (curVal).ToString("N2");
                    }
                }
            }
            // exception pos pric%
            if ((e.Column as GridViewGaugeColumn) != null
                && !(e.CellElement is GridHeaderCellElement || e.CellElement is GridSummaryCellElement)) {
                // The gauge range starts at _minPercentage and ends at _maxPercentage, but never
                // below 100: a maximum of 80 gives an end of 100, a maximum of 150 gives 150.
                var gugElement = e.CellElement.Children[0] as Telerik.WinControls.UI.Gauges.RadLinearGaugeElement;
                gugElement.RangeStart   = (float)_minPercentage;
                gugElement.RangeEnd     = (float)(_maxPercentage > 100 ? _maxPercentage : 100);
                var bar = gugElement.Items[0] as Telerik.WinControls.UI.Gauges.LinearGaugeBar;
                bar.Offset = 2;
                bar.Width = bar.Width2 = 75;

            }

            // Group and summary rows have no bound item, so the Total-based colours and the count
            // check are only applied to data rows.
            if (e.Row.DataBoundItem == null) {
                return;
            }

            // Grid cell elements are reused for other rows while scrolling, so the local fore
            // colour is cleared before the Total check; otherwise a red or grey colour would carry
            // over to rows that should use the default.
            e.CellElement.ResetValue(Telerik.WinControls.UI.GridViewCellElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            // The cast expects the Total cell to hold a boxed double; zero totals and negative
            // totals each get their own colour from the settings.
            if ((double)e.Row.Cells["Total"].Value == 0) {
                e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorPrizeNull;
            } 
            else if ((double)e.Row.Cells["Total"].Value < 0) {
                e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorPrizeNegative;
            }

            // Checkauf Positionsanzahl
            if (curSumValues != null) {
                // Each entry of curSumValues is read as marker at index 0, group number at index 1
                // and position number at index 2; the first entry matching this row's GroupNumber
                // and LBPosNumber decides the row background.
                string curSumMinus = "";
                foreach (var curSumLine in curSumValues) {
                    if (e.Row.Cells["GroupNumber"].Value.ToString().Equals(curSumLine[1]) && e.Row.Cells["LBPosNumber"].Value.ToString().Equals(curSumLine[2])) {
                        curSumMinus = curSumLine[0].ToString();
                        break;
                    }
                }
                // A solid single-colour fill is switched on so the BackColor set below is actually
                // drawn on the row element.
                e.CellElement.RowElement.NumberOfColors = 1;
                e.CellElement.RowElement.GradientStyle  = Telerik.WinControls.GradientStyles.Solid;
                e.CellElement.RowElement.DrawFill = true;
                if (curSumMinus.Equals("+")) {
                    e.CellElement.RowElement.BackColor = Color.LightGreen;
                }
                else if (curSumMinus.Equals("-")) {
                    e.CellElement.RowElement.BackColor = Color.LightSalmon;
                }
                else {
                    // Rows with no "+" or "-" marker have their local background cleared, again
                    // because row elements are reused.
                    e.CellElement.RowElement.ResetValue(Telerik.WinControls.UI.GridViewCellElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                }

            }

            // On the title and both price-set columns, a row whose PriceSet differs from
            // PriceSetWanted is coloured with the configured highlight colour, but only when
            // App_HighlightWrongPriceGroup is enabled.
            if (e.Column.Name == "PosTitle" || e.Column.Name == "PriceSet" || e.Column.Name == "PriceSetWanted") {
                if (e.Row.Cells["PriceSet"].Value.ToString() != e.Row.Cells["PriceSetWanted"].Value.ToString() && Properties.QuickCalcSettings.Default.App_HighlightWrongPriceGroup) {
                    e.CellElement.ForeColor = Properties.QuickCalcSettings.Default.App_HighlightWrongPriceGroup_Color;
                }
                else {
                    e.CellElement.ResetValue(Telerik.WinControls.UI.GridViewCellElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                }

            }
        }

        /// <summary>
        /// Row-level counterpart of gvLV_CellFormatting, applying the same Total-based fore colour
        /// and the same "+"/"-" background to the whole row element, with an explicit reset when
        /// neither case applies.
        /// </summary>
        private void gvLV_RowFormatting(object sender, RowFormattingEventArgs e) {
            if (e.RowElement.RowInfo.DataBoundItem == null) {
                return;
            }

            if ((double)e.RowElement.RowInfo.Cells["Total"].Value == 0) {
                e.RowElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorPrizeNull;
            } 
            else if ((double)e.RowElement.RowInfo.Cells["Total"].Value < 0) {
                e.RowElement.ForeColor = Properties.QuickCalcSettings.Default.MainFormColorPrizeNegative;
            }
            else {
                e.RowElement.ResetValue(Telerik.WinControls.UI.GridViewCellElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }

            // Checkauf Positionsanzahl
            if (curSumValues != null) {
                string curSumMinus = "";
                foreach (var curSumLine in curSumValues) {
                    if (e.RowElement.RowInfo.Cells["GroupNumber"].Value.ToString().Equals(curSumLine[1]) && e.RowElement.RowInfo.Cells["LBPosNumber"].Value.ToString().Equals(curSumLine[2])) {
                        curSumMinus = curSumLine[0].ToString();
                        break;
                    }
                }
                if (curSumMinus.Equals("+")) {
                    e.RowElement.BackColor = Color.LightGreen;
                }
                else if (curSumMinus.Equals("-")) {
                    e.RowElement.BackColor = Color.LightSalmon;
                }
                else {
                    e.RowElement.ResetValue(Telerik.WinControls.UI.GridViewCellElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                }

            }


        }

        /// <summary>
        /// Restores the saved window placement, grouping, price mode and property-grid width.
        /// _isInitialized is set only at the end, and the selection handler is then called by hand
        /// so propsPos gets filled once everything is in place.
        /// </summary>
        private void LVDlg_Load(object sender, EventArgs e) {
            LVDlgRestorer = new WindowRestorer(this, Properties.QuickCalcSettings.Default.LVDialogPosition, Properties.QuickCalcSettings.Default.LVDialogWindowState);
            cbGroupByStep.Checked                               = Properties.QuickCalcSettings.Default.LVDialogGroupByTopGroup;
            rbLVShowSinglePrice.CheckState                      = (Properties.QuickCalcSettings.Default.LVDialogShowUnitPrice == false ? CheckState.Unchecked : CheckState.Checked);
            // The total-price button is always set to the opposite of the unit-price button, so
            // exactly one of the two starts checked.
            rbLVShowTotalPrice.CheckState                       = (rbLVShowSinglePrice.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
            // The left split panel gets an absolute size so the saved width is applied as is, in
            // pixels.
            scLV.SplitPanels[0].SizeInfo.SizeMode               = SplitPanelSizeMode.Absolute;
            scLV.SplitPanels[0].SizeInfo.AbsoluteSize           = new Size(Properties.QuickCalcSettings.Default.LVDialogPropertyGridWidth, 0);

            _isInitialized = true;
            gvLV_SelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Saves the property grid, the dialog settings and the grid layout keyed by LBPosNumber,
        /// then detaches from OnDataChanged.
        /// </summary>
        private void LVDlg_FormClosing(object sender, FormClosingEventArgs e) {

            propsPos.SaveInterface();

            Properties.QuickCalcSettings.Default.LVDialogWindowState                 = this.WindowState;
            Properties.QuickCalcSettings.Default.LVDialogPosition                   = LVDlgRestorer.WindowPosition;
            Properties.QuickCalcSettings.Default.LVDialogGroupByTopGroup            = cbGroupByStep.Checked;
            Properties.QuickCalcSettings.Default.LVDialogShowUnitPrice              = (rbLVShowSinglePrice.CheckState == CheckState.Checked);
            Properties.QuickCalcSettings.Default.LVDialogPropertyGridWidth          = scLV.SplitPanels[0].SizeInfo.AbsoluteSize.Width;

            GridViewExtensions.SaveGridViewStatus(gvLV, "LBPosNumber");
            Properties.QuickCalcSettings.Default.Save();

            _CurData.OnDataChanged -= _CurData_OnDataChanged;

            // In non-modal mode the close is cancelled and the form is only hidden, so the same
            // instance can be shown again; the data-change handler is still detached at this
            // point.
            if (Properties.QuickCalcSettings.Default.LVDialogOpenModal == false) {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void LVDlg_Move(object sender, EventArgs e) {
            // Move and Resize can fire before Load has created LVDlgRestorer, hence the null
            // check.
            if (LVDlgRestorer != null) {
                LVDlgRestorer.TrackWindow();
            }
        }

        private void LVDlg_Resize(object sender, EventArgs e) {
            if (LVDlgRestorer != null) {
                LVDlgRestorer.TrackWindow();
            }
            // prevState keeps the last non-minimized state, so a minimize does not overwrite it.
            if (this.WindowState != FormWindowState.Minimized) {
                prevState = this.WindowState;
            }
        }

        /// <summary>
        /// Both price-mode handlers refill the list only when their own button becomes checked, so
        /// switching modes triggers one refill instead of two.
        /// </summary>
        private void rbLVShowSinglePrice_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (rbLVShowSinglePrice.IsChecked) {
                FillPositionList();
            }
        }

        private void rbLVShowTotalPrice_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (rbLVShowTotalPrice.IsChecked) {
                FillPositionList();
            }
        }

        /// <summary>
        /// After the constraints dialog is confirmed, _AllElePos is rebuilt from scratch before the
        /// lists and labels are refilled, since all of them read from it.
        /// </summary>
        private void btChangeConstraints_Click(object sender, EventArgs e) {
            var chgConstrains = new ConstraintsDlg(_CurData);
            if (chgConstrains.ShowDialog() == DialogResult.OK) {

                // Keeps only positions whose element is not optional and which are neither
                // constrained nor inactive.
                _AllElePos = _CurData
                                .CurrentProject
                                .ElementPositions
                                .Where(ep => ep.Element.IsOptional == false
                                          && ep.IsConstrained   == false
                                          && ep.IsInActive      == false)
                                .ToList();


                FillPositionList();
                FillResultList();
                FillResultListGroup();
                FillLabels();
            }
            // The constraints indicator is updated even when the dialog was cancelled.
            lConstraintsActive.Visible = _CurData.CurrentProject.ConstraintsActive;
        }

        /// <summary>
        /// Skipped while _updateActive is set. Otherwise it syncs the result grids, the group
        /// labels, the property grid and the attributes button with the current and selected rows
        /// of gvLV.
        /// </summary>
        private void gvLV_SelectionChanged(object sender, EventArgs e) {
            if (_updateActive == true) {
                return;
            }

            if (gvLV.CurrentRow != null && gvLV.CurrentRow.Cells.Count > 0) {
                // Lohngruppen / Lv-Gruppe
                if (gvLV.CurrentRow.Cells["LBPosGroup"].Value != null) {
                    SetGvResultLGCurrent(gvLV.CurrentRow.Cells["LBPosGroup"].Value.ToString());
                }
                // Bauwerksgruppe
                if (gvLV.CurrentRow.Cells["BuildingStep"].Value != null) {
                    SetGvResultGroupCurrent(gvLV.CurrentRow.Cells["BuildingStep"].Value.ToString());
                }



                // The group description comes from the first ElementGroup whose ID equals the
                // row's GroupNumber; when none matches, only the number is shown.
                var curSelGroup = _CurData.CurrentProject.ElementGroups.Where(g => g.ElementGroupID == gvLV.CurrentRow.Cells["GroupNumber"].Value.ToString()).FirstOrDefault();
                string curGroupText = "";
                if (curSelGroup != null) {
                    curGroupText = curSelGroup.Description;
                }
                lGroupValue.Text = gvLV.CurrentRow.Cells["GroupNumber"].Value.ToString() + " " + curGroupText;


                var curSelLGroup = _CurData.CurrentProject.LBGroups.Where(g => g.LBGroupID == gvLV.CurrentRow.Cells["LBPosGroup"].Value.ToString()).FirstOrDefault();
                string curLGroupText = "";
                if (curSelLGroup != null) {
                    curLGroupText = curSelLGroup.LongName;
                }
                lLGGroupValue.Text = curLGroupText;


                // For each selected row, the first project position with that row's LBPosNumber is
                // passed to the property grid; rows without a matching position are left out.
                List<QCDbItem> curDetails = new List<QCDbItem>();
                foreach (var curParent in gvLV.SelectedRows) {
                    var curPositionList = _CurData.CurrentProject.Positions.Where(p => p.PositionNumber == curParent.Cells["LBPosNumber"].Value.ToString()).ToList();
                    if (curPositionList != null && curPositionList.Count > 0) {
                        curDetails.Add(curPositionList[0]);
                    }

                }
                // propsPos is only filled after Load has finished, which is why Load calls this
                // handler once at its end.
                if (_isInitialized) {
                    propsPos.SetObjects(curDetails, _CurData, null);
                }
                // Position attributes button
                btPositionAttributes.Enabled = gvLV.SelectedRows.Count == 1;
            }
        }

        /// <summary>
        /// Lists the distinct elements that use the current row's position, counting only active,
        /// unconstrained element positions. If the user answers Yes with an element selected, that
        /// element is raised through OnSelectionRequest, and a modal dialog then closes itself.
        /// </summary>
        private void btEstimatesShowPositionInfo_Click(object sender, EventArgs e) {
            var withPos = new ElementDetailsListDlg();
            var curList = new List<Element>();

            foreach (var curSelItem in _CurData.CurrentProject.ElementPositions.Where(p => p.Position.PositionNumber == gvLV.CurrentRow.Cells["LBPosNumber"].Value.ToString())) {
                if (curSelItem.IsActive == true && curSelItem.IsConstrained == false && curList.Contains(curSelItem.Element) == false) {
                    curList.Add(curSelItem.Element);
                    // elePos is overwritten on each new element, so the dialog receives the last
                    // matching element position.
                    withPos.elePos = curSelItem;

                }

            }
            withPos.Elements = curList;
            withPos.ShowGroupName = cbGroupByStep.Checked;
            // The "{0}" placeholder is left in the header text, followed by the row's total amount
            // with two decimals and its unit.
            withPos.HeaderText = "Position {0}: " + ((double)gvLV.CurrentRow.Cells["TotalAmount"].Value).ToString("N2") + " " + gvLV.CurrentRow.Cells["PosUnit"].Value.ToString();


            if (withPos.ShowDialog() == DialogResult.Yes && withPos.SelectedElement != null) {
                OnSelectionRequest?.Invoke(this, new QCDatabase.QCSelectionEventArgs(new List<QCDbItem> { withPos.SelectedElement }));
                if (Properties.QuickCalcSettings.Default.LVDialogOpenModal == true) {
                    this.Close();
                }
            }
        }

        private void cbGroupByStep_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            FillPositionList();
        }

        /// <summary>
        /// Refreshing the master template reruns gvLV_CustomFiltering with the new search text.
        /// </summary>
        private void tbEstimatePositionSearch_TextChanged(object sender, EventArgs e) {
            this.gvLV.MasterTemplate.Refresh();
            if (gvLV.CurrentRow != null) {
                gvLV.CurrentRow.EnsureVisible();
            }
        }

        /// <summary>
        /// Clearing the text raises TextChanged, which refreshes the filter.
        /// </summary>
        private void btEstimatePositionSearchClear_Click(object sender, EventArgs e) {
            tbEstimatePositionSearch.Text = "";
        }

        /// <summary>
        /// Escape clears the search and Return moves focus to the grid.
        /// </summary>
        private void tbEstimatePositionSearch_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                btEstimatePositionSearchClear_Click(null, null);
            }
            if (e.KeyCode == Keys.Return) {
                this.gvLV.Focus();
            }
        }

        /// <summary>
        /// Shows a row only when every space-separated search term matches, case-insensitively. A
        /// term starting with "*" must be a prefix of the position number; any other term may occur
        /// anywhere in the title or the number. Example: "*01 wall" keeps rows whose number starts
        /// with "01" and whose title or number contains "wall".
        /// </summary>
        private void gvLV_CustomFiltering(object sender, GridViewCustomFilteringEventArgs e) {
            if (this.gvLV.ColumnCount == 0 || this.gvLV.RowCount == 0) {
                return;
            }

            var curPosTitle = e.Row.Cells["PosTitle"].Value.ToString().ToLower();
            var curPosNumber = e.Row.Cells["LBPosNumber"].Value.ToString().ToLower();

            // Empty text splits into one empty term, and Contains("") is true, so an empty search
            // keeps every row visible; repeated spaces likewise produce empty terms that match
            // everything.
            var curParts = tbEstimatePositionSearch.Text.Split(' ');

            bool curVisibility = true;
            foreach (var curPart in curParts) {
                if (curPart.StartsWith("*")) {
                    curVisibility = curVisibility && curPosNumber.StartsWith(curPart.Replace("*", ""));
                }
                else {
                    curVisibility = curVisibility && (curPosTitle.Contains(curPart.ToLower()) || curPosNumber.Contains(curPart.ToLower()));
                }

            }
            e.Visible = curVisibility;
        }

        /// <summary>
        /// Opens the position attributes only when the double-click lands on a data cell, so clicks
        /// on headers, group rows or empty grid space do nothing.
        /// </summary>
        private void gvLV_MouseDoubleClick(object sender, MouseEventArgs e) {
            bool okToRun = false;
            if (((Telerik.WinControls.RadControl)this.gvLV).ElementTree.GetElementAtPoint(e.Location) is GridDataCellElement) {
                okToRun = true;
            }
            if (okToRun == false) {
                return;
            }
            btPositionAttributes_Click(gvLV, null);
        }
    }
}
