/*
 * Fills the LVDlg position grid from _AllElePos, with one row per distinct position.
 * SetGvLVColumns clears the grid and defines its columns. It then adds a bottom summary row
 * through SetSummaryRows. FillPositionList saves the selected row's group and position number and
 * binds the grid to a grouped LINQ query. It then recomputes the percentage range, rebuilds the
 * summary row so it follows the current radio-button state, and reselects the saved row through
 * SetGvLVCurrent.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using Telerik.WinControls.UI;
using QCDatabase.Entities;
using System.Windows.Forms;
using Telerik.WinControls;
using QCRadUI;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Data;

namespace QuickCalc
{
    public partial class LVDlg : RadForm
    {
        /// <summary>
        /// Columns are bound by FieldName, so each field name must match a property of the
        /// anonymous rows built in FillPositionList for that column to show data.
        /// </summary>
        private void SetGvLVColumns()
        {
            ((RadGridView)gvLV).Columns.Clear();

			GridViewDataColumn colGroupNumber = new GridViewTextBoxColumn(Properties.Resources.Title_Group);
            colGroupNumber.FieldName = "GroupNumber";
            ((RadGridView)gvLV).Columns.Add(colGroupNumber);

			// The header joins two resource strings with a space, for example the group title
			// followed by the name title.
			GridViewDataColumn colGroupName = new GridViewTextBoxColumn(Properties.Resources.Title_Group + " " + Properties.Resources.Title_Name);
            colGroupName.FieldName = "GroupName";
            ((RadGridView)gvLV).Columns.Add(colGroupName);

			GridViewDataColumn colLBPosGroup = new GridViewTextBoxColumn(Properties.Resources.Title_LBPosGroup);
            colLBPosGroup.FieldName = "LBPosGroup";
            ((RadGridView)gvLV).Columns.Add(colLBPosGroup);

			GridViewDataColumn colLBPosNumber = new GridViewTextBoxColumn(Properties.Resources.Title_LBPosNumber);
            colLBPosNumber.FieldName = "LBPosNumber";
            ((RadGridView)gvLV).Columns.Add(colLBPosNumber);

			GridViewDataColumn colShortName = new GridViewTextBoxColumn(Properties.Resources.Title_ShortName);
            colShortName.FieldName = "PosTitle";
            ((RadGridView)gvLV).Columns.Add(colShortName);

			GridViewDataColumn colBuildingStep = new GridViewTextBoxColumn(Properties.Resources.Title_BuildingStep);
            colBuildingStep.FieldName = "BuildingStep";
            ((RadGridView)gvLV).Columns.Add(colBuildingStep);

			GridViewDataColumn colClassification = new GridViewTextBoxColumn(Properties.Resources.Title_Classification);
            colClassification.FieldName = "Classification";
            ((RadGridView)gvLV).Columns.Add(colClassification);

			GridViewDataColumn colPriceSet = new GridViewTextBoxColumn(Properties.Resources.Title_PriceSet);
            colPriceSet.FieldName = "PriceSet";
            ((RadGridView)gvLV).Columns.Add(colPriceSet);

			GridViewDataColumn colPriceSetWanted = new GridViewTextBoxColumn(Properties.Resources.Text_WantedPriceGroup);
            colPriceSetWanted.FieldName = "PriceSetWanted";
            ((RadGridView)gvLV).Columns.Add(colPriceSetWanted);

			GridViewDataColumn colProductGroup = new GridViewTextBoxColumn(Properties.Resources.Title_ProductGroup);
            colProductGroup.FieldName = "ProductGroup";
            ((RadGridView)gvLV).Columns.Add(colProductGroup);

			GridViewDataColumn colFlag = new GridViewTextBoxColumn(Properties.Resources.Title_Flag);
            colFlag.FieldName = "Flag";
            ((RadGridView)gvLV).Columns.Add(colFlag);

			// The header is the element factor title because TotalAmount holds the summed Factor ×
			// Element.Factor of a position's entries, not an amount of money.
			GridViewDataColumn colTotalAmount = new GridViewDecimalColumn(Properties.Resources.Title_ProjectElementFactor);
            colTotalAmount.FieldName = "TotalAmount";
            ((RadGridView)gvLV).Columns.Add(colTotalAmount);

			GridViewDataColumn colPosUnit = new GridViewTextBoxColumn(Properties.Resources.Title_Unit);
            colPosUnit.FieldName = "PosUnit";
            ((RadGridView)gvLV).Columns.Add(colPosUnit);

			GridViewDataColumn colWagesNetto = new GridViewDecimalColumn(Properties.Resources.Title_WagesNetto);
            colWagesNetto.FieldName = "WagesNetto";
            ((RadGridView)gvLV).Columns.Add(colWagesNetto);

			GridViewDataColumn colOtherNetto = new GridViewDecimalColumn(Properties.Resources.Title_OtherNetto);
            colOtherNetto.FieldName = "OtherNetto";
            ((RadGridView)gvLV).Columns.Add(colOtherNetto);

			GridViewDataColumn colWageAverage = new GridViewDecimalColumn(Properties.Resources.Title_WageAverage);
            colWageAverage.FieldName = "WageAverage";
            ((RadGridView)gvLV).Columns.Add(colWageAverage);

			GridViewDataColumn colWagesBrutto = new GridViewDecimalColumn(Properties.Resources.Title_WagesBrutto);
            colWagesBrutto.FieldName = "WagesBrutto";
            ((RadGridView)gvLV).Columns.Add(colWagesBrutto);

			GridViewDataColumn colOtherBrutto = new GridViewDecimalColumn(Properties.Resources.Title_OtherBrutto);
            colOtherBrutto.FieldName = "OtherBrutto";
            ((RadGridView)gvLV).Columns.Add(colOtherBrutto);

			GridViewDataColumn colTotalPosition = new GridViewDecimalColumn(Properties.Resources.Title_TotalPosition);
            colTotalPosition.FieldName = "TotalPosition";
            ((RadGridView)gvLV).Columns.Add(colTotalPosition);

			GridViewDataColumn colTotal = new GridViewDecimalColumn(Properties.Resources.Title_Total);
            colTotal.FieldName = "Total";
            ((RadGridView)gvLV).Columns.Add(colTotal);

			// ImageCount is a decimal column, so SetSummaryRows sums it whenever
			// rbLVShowTotalPrice is checked.
			GridViewDataColumn colImageCount = new GridViewDecimalColumn(Properties.Resources.Title_Images);
            colImageCount.FieldName = "ImageCount";
            ((RadGridView)gvLV).Columns.Add(colImageCount);

            GridViewDataColumn colPercentage = new GridViewDecimalColumn("%");
            colPercentage.FieldName = "Percentage";
            ((RadGridView)gvLV).Columns.Add(colPercentage);

            // The gauge draws the same percentage as a bar; FillPositionList derives
            // _minPercentage and _maxPercentage from the Percentage column's values.
            GridViewDataColumn colPercentageView = new GridViewGaugeColumn("[%]");
            colPercentageView.FieldName = "PercentageView";
            ((RadGridView)gvLV).Columns.Add(colPercentageView);

            // This must follow the column setup because SetSummaryRows creates one summary item
            // for each column that exists at the time it runs.
            SetSummaryRows();
            ((RadGridView)gvLV).SetDefaultOptions("", true, true);
            ((RadGridView)gvLV).EnableCustomFiltering = true;
        }

        /// <summary>
        /// Text columns always get Count. Decimal columns TotalAmount, Percentage and Total always
        /// get Sum; the other decimal columns get Sum only while rbLVShowTotalPrice is checked and
        /// Count otherwise.
        /// </summary>
        private void SetSummaryRows()
        {
            GridViewSummaryRowItem item = new GridViewSummaryRowItem();

            for (int i = 0; i < ((RadGridView)gvLV).Columns.Count; i++)
            {
                GridViewSummaryItem summaryItem = new GridViewSummaryItem();
                // The summary item takes the column's Name, which ties the summary cell to that
                // column.
                summaryItem.Name = ((RadGridView)gvLV).Columns[i].Name;
                if (((RadGridView)gvLV).Columns[i] is GridViewDecimalColumn &&
                    (((RadGridView)gvLV).Columns[i].FieldName == "TotalAmount" ||
                 ((RadGridView)gvLV).Columns[i].FieldName == "Percentage" ||
                 ((RadGridView)gvLV).Columns[i].FieldName == "Total" ||
                 rbLVShowTotalPrice.CheckState == CheckState.Checked ))
                {
                    summaryItem.Aggregate = GridAggregateFunction.Sum;
                    summaryItem.FormatString = "{0:N2}";
                }
                else
                {
                    summaryItem.Aggregate = GridAggregateFunction.Count;
                    summaryItem.FormatString = "";
                }

                item.Add(summaryItem);
            }

            ((RadGridView)gvLV).SummaryRowsBottom.Clear();
            ((RadGridView)gvLV).SummaryRowsBottom.Add(item);
            ((RadGridView)gvLV).MasterView.SummaryRows[0].PinPosition = PinnedRowPosition.Bottom;
        }

        /// <summary>
        /// Selects the first row whose position number and group number match the given strings and
        /// scrolls it into view. The search compares ToString forms, the same forms
        /// FillPositionList captures. Any exception, such as a null cell value, ends the search
        /// silently and leaves the selection unchanged.
        /// </summary>
        private void SetGvLVCurrent(string group, string lb)
        {
            try
            {
                // ChildRows holds the rows of the current view, so a row hidden by a filter is not
                // reselected.
                foreach (GridViewRowInfo row in ((RadGridView)gvLV).ChildRows)
                {
                    if (row.Cells["LBPosNumber"].Value.ToString().Equals(lb) &&
                        row.Cells["GroupNumber"].Value.ToString().Equals(group))
                    {
                        ((RadGridView)gvLV).CurrentRow = row;
                        ((RadGridView)gvLV).CurrentRow.EnsureVisible();
                        break;
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the grid rows from _AllElePos. Optional elements and inactive entries are
        /// skipped both in the rows and in the percentage base, and the selected row is kept across
        /// the rebuild.
        /// </summary>
        private void FillPositionList()
        {
            string group = "";
            string lb = "";
            Cursor = Globals.QCWaitCursor;
            // The keys are read before rebinding because setting DataSource replaces the rows and
            // the current row.
            if (((RadGridView)gvLV).CurrentRow != null)
            {
                group = ((RadGridView)gvLV).CurrentRow.Cells["GroupNumber"].Value.ToString();
                lb = ((RadGridView)gvLV).CurrentRow.Cells["LBPosNumber"].Value.ToString();
            }

            // This is the base for Percentage: the sum of PriceTotalInclAdd × Factor ×
            // Element.Factor over every included entry.
            var totalSum = _AllElePos.Where(p => p.Element.IsOptional==false && p.IsInActive==false).Sum(x => x.Position.PriceTotalInclAdd * x.Factor * x.Element.Factor);

            // The query is lazy; it runs when the grid enumerates it inside the try below. Sorting
            // happens before GroupBy, and GroupBy keeps the order of first occurrence, so rows
            // come out by GroupID and then by position number. With cbGroupByStep checked, the
            // same position in two groups gives two rows. Unchecked, both group fields are empty,
            // so entries merge on building step, position number and name. Attributes read with
            // First() come from the entry with the lowest GroupID. LBPosGroup takes the first two
            // characters, so a position number shorter than two characters throws during binding,
            // and the catch logs it. Example: entries with Factor 2 and Element.Factor 1.5, and
            // with Factor 1 and Element.Factor 1, give TotalAmount 4. With a PriceTotalInclAdd of
            // 10, TotalPosition is 10 in single-price mode and 40 otherwise. Total is always 40,
            // and with totalSum 160 Percentage is 25.
            var query = _AllElePos
                .Where(p => p.Element.IsOptional == false && p.IsInActive == false)
                .OrderBy(p => p.Element.GroupID)
                .ThenBy(p => p.Position.PositionNumber)
                .GroupBy(
                    p => new { GroupNumber = cbGroupByStep.Checked == true ? p.Element.GroupID : "",
                        GroupName = cbGroupByStep.Checked == true ? p.Element.GroupName : "",
                        BuildingStepRow = p.Position.BuildingStepRow,
                        PositionNumber = p.Position.PositionNumber, 
                        Name = p.Position.Name })
                .Select(posSummary => new
                {
                    posSummary.Key.GroupNumber,
                    posSummary.Key.GroupName,
                    BuildingStep = posSummary.Key.BuildingStepRow?.LongText,
                    Classification = posSummary.First().Position.ClassificationWithSortString,
                    PriceSet = posSummary.First().Position.CurrentPriceSetString,
                    PriceSetWanted = posSummary.First().Position.WantedPriceGroupString,
                    ProductGroup = posSummary.First().Position.ProductGroup,
                    LBPosGroup = posSummary.Key.PositionNumber.Substring(0, 2),
                    LBPosNumber = posSummary.Key.PositionNumber,
                    PosTitle = posSummary.Key.Name,
                    TotalAmount = posSummary.Sum(x => x.Factor * x.Element.Factor),
                    PosUnit = posSummary.First().Position.Unit,
                    Flag = posSummary.First().Position.Flag,
                    WagesNetto = rbLVShowSinglePrice.IsChecked ? posSummary.First().Position.PriceWagesTotal : posSummary.Sum(x => x.Position.PriceWagesTotal * x.Factor * x.Element.Factor),
                    OtherNetto = rbLVShowSinglePrice.IsChecked ? posSummary.First().Position.PriceOtherTotal : posSummary.Sum(x => x.Position.PriceOtherTotal * x.Factor * x.Element.Factor),
                    WageAverage = rbLVShowSinglePrice.IsChecked ? posSummary.First().Position.WageAvarage : posSummary.Sum(x => x.Position.WageAvarage * x.Factor * x.Element.Factor),
                    WagesBrutto = rbLVShowSinglePrice.IsChecked ? posSummary.First().Position.PriceWagesInclAddTotal : posSummary.Sum(x => x.Position.PriceWagesInclAddTotal * x.Factor * x.Element.Factor),
                    OtherBrutto = rbLVShowSinglePrice.IsChecked ? posSummary.First().Position.PriceOtherInclAddTotal : posSummary.Sum(x => x.Position.PriceOtherInclAddTotal * x.Factor * x.Element.Factor),
                    TotalPosition = rbLVShowSinglePrice.IsChecked ? posSummary.First().Position.PriceTotalInclAdd : posSummary.Sum(x => x.Position.PriceTotalInclAdd * x.Factor * x.Element.Factor),
                    Total = posSummary.Sum(x => x.Position.PriceTotalInclAdd * x.Factor * x.Element.Factor),
                    Percentage = 100 * posSummary.Sum(x => x.Position.PriceTotalInclAdd * x.Factor * x.Element.Factor) / totalSum,
                    PercentageView = 100 * posSummary.Sum(x => x.Position.PriceTotalInclAdd * x.Factor * x.Element.Factor) / totalSum,                
                    ImageCount = posSummary.First().Position.ImageCount
                });

            try
            {
                ((RadGridView)gvLV).DataSource = query;
                // The range is the rounded extreme widened by one on each side: a maximum of 37.6
                // gives 39 and a minimum of 0.4 gives -1. With no rows, Max throws and the catch
                // leaves both fields unchanged.
                var list = ((RadGridView)gvLV).Columns["Percentage"].DistinctValues.Cast<double>();
                _maxPercentage = (int)(Math.Round(list.Max())) + 1;
                _minPercentage = (int)(Math.Round(list.Min())) - 1;
            }
            catch (Exception ex)
            {
                // Binding or range errors are logged and the method continues, so the summary row,
                // selection and cursor are still reset.
                Globals.TheInstance.LogException(ex, "Error calculating positionlist", true);
            }
            // Rebuilt after binding so the Sum or Count choice follows the current
            // rbLVShowTotalPrice state.
            SetSummaryRows();

            // If the saved group no longer matches, for example after cbGroupByStep was toggled,
            // no row is reselected.
            SetGvLVCurrent(group, lb);

            Cursor = Cursors.Default;
        }
    }
}
