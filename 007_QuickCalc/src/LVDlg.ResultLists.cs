/*
 * Builds two summary grids of prices from the element positions in _AllElePos: one grouped by the
 * first two characters of the position number, one grouped by building step. Both methods leave
 * out optional elements and inactive entries, then total each element group within a row. Each
 * sorted element group ID becomes a decimal column, followed by a row total, and a summed summary
 * row is pinned at the bottom. Cells are filled by index, so the row lists and the grid columns
 * must be built in the same order.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
using System.Linq;
using System.Data.SqlTypes;
using System.Data.SqlClient;

using QCDatabase;
using QCDatabase.Entities;
using QCRadUI;

namespace QuickCalc
{
  public partial class LVDlg : RadForm
  {
    private void FillResultList()
    {
      // GroupBy keeps the order in which keys first appear, so sorting by position number first
      // yields the groups in prefix order. Each position number needs at least two characters, or
      // Substring(0, 2) throws.
      var resultsByLG =
        (from posGroups in
           (from p in _AllElePos
            where !p.Element.IsOptional && !p.IsInActive
            orderby p.Position.PositionNumber
            group p by p.Position.PositionNumber.Substring(0, 2))
         where posGroups.Count() > 0
         select new
         {
           pn = posGroups.Key,
           Sums =
           (from posGroup in posGroups
            group posGroup by posGroup.Element.GroupID into m
            select new
            {
              Step = m.Key,
              Sum = m.Sum(c => c.Position.PriceTotalInclAdd * c.Element.Factor * c.Factor),
              Count = m.Count()
            }),
           Count = posGroups.Count()
         }).ToList();

      // The columns come from every entry in _AllElePos, including optional and inactive ones. A
      // group that only has such entries therefore gets a column whose values are all zero.
      var distinctSteps =
              (from p in _AllElePos
               group p by p.Element.GroupID into g
               select g.First()
               into oe
               orderby oe.Element.GroupID
               select oe.Element.GroupID).ToList();

      List<List<object>> resultAsList = new List<List<object>>();

      foreach (var resultRow in resultsByLG)
      {
        List<object> curRow = new List<object>();
        //add pn and description
        LBGroup currentLBGroup = _CurData.CurrentProject.LBGroups.FirstOrDefault(s => s.LBGroupID == resultRow.pn);
        // Falls back to an empty description when the project has no LBGroup whose LBGroupID
        // matches the prefix.
        string desc = "";
        if (currentLBGroup != null)
        {
          desc = currentLBGroup.LongName;
        }
        curRow.Add(resultRow.pn + " " + desc);
        double total = 0;
        //add results of elementgroups
        foreach (var step in distinctSteps)
        {
          double curSum = 0;
          // A group with no entries in this prefix adds 0. With steps [A, B, C] and sums A=100 and
          // C=50, the row becomes [label, 100, 0, 50, 150].
          var res = resultRow.Sums.FirstOrDefault(r => r.Step == step);
          if (res != null)
          {
            curSum = res.Sum;
          }
          total += curSum;
          curRow.Add(curSum);
        }
        //total
        curRow.Add(total);
        // Rows whose total is zero or negative are dropped from the grid.
        if (total > 0)
        {
          resultAsList.Add(curRow);
        }
      }

      gvResultsByLG.AutoGenerateColumns = false;
      gvResultsByLG.Columns.Clear();

      GridViewDataColumn col = null;

      //define 1st result column
      col = new GridViewTextBoxColumn("LG");
      col.Name = "POS_NR";
      col.MaxWidth = col.Width = 250;
      col.MinWidth = 250;

      gvResultsByLG.Columns.Add(col);

      // The columns are added in the same distinctSteps order that was used to build each curRow,
      // after the label column and before Total.
      foreach (var group in distinctSteps)
      {
        ElementGroup currentGroup = _CurData.CurrentProject.ElementGroups.FirstOrDefault(g => g.ElementGroupID == group);
        string desc = "";
        if (currentGroup != null)
        {
          desc = currentGroup.Description;
        }

        col = new GridViewDecimalColumn(group + " " + desc);
        col.Name = group;
        col.MaxWidth = col.Width = 100;
        col.MinWidth = 100;

        gvResultsByLG.Columns.Add(col);
      }

      //total column
      col = new GridViewDecimalColumn(QuickCalc.Properties.Resources.Title_Total);
      col.Name = "Total";
      col.MaxWidth = col.Width = 100;
      col.MinWidth = 100;

      gvResultsByLG.Columns.Add(col);

      //Insert results from list

      gvResultsByLG.Rows.Clear();
      foreach (var row in resultAsList)
      {
        // Cell i takes row[i] by position, which relies on the column order set up above.
        var newRow = gvResultsByLG.Rows.AddNew();
        for (int i = 0; i < row.Count; i++)
        {
          newRow.Cells[i].Value = row[i];
        }
      }

      //Insert summary rows
      GridViewSummaryRowItem summary = new GridViewSummaryRowItem();
      // Each summary item is named after its column. Decimal columns are summed, while the text
      // column gets a Count aggregate formatted with the Title_Total resource as the row label.
      for (int i = 0; i < gvResultsByLG.Columns.Count; i++)
      {
        GridViewSummaryItem item = new GridViewSummaryItem();
        item.Name = gvResultsByLG.Columns[i].Name;
        if (gvResultsByLG.Columns[i] is GridViewDecimalColumn)
        {
          item.Aggregate = GridAggregateFunction.Sum;
          item.FormatString = "{0:N2}";
        }
        else
        {
          item.Aggregate = GridAggregateFunction.Count;
          item.FormatString = QuickCalc.Properties.Resources.Title_Total;
        }
        summary.Add(item);
      }

      gvResultsByLG.SummaryRowsBottom.Clear();

      gvResultsByLG.SummaryRowsBottom.Add(summary);
      // Index 0 is the summary row added just above, since the bottom rows were cleared first.
      gvResultsByLG.MasterView.SummaryRows[0].PinPosition = PinnedRowPosition.Bottom;
    }


    private void FillResultListGroup()
    {
      // Positions without a BuildingStepRow end up in a single group with a null key, which still
      // becomes a row.
      var resultsByGroup =
        (from posGroups in
           (from p in _AllElePos
            where !p.Element.IsOptional && !p.IsInActive
            orderby p.Position.BuildingStepRow?.BuildingStepID
            group p by p.Position.BuildingStepRow?.BuildingStepID)
         where posGroups.Count() > 0
         select new
         {
           BuildingStepID = posGroups.Key,
           Sums =
           (from posGroup in posGroups
            group posGroup by posGroup.Element.GroupID into m
            select new
            {
              Step = m.Key,
              Sum = m.Sum(c => c.Position.PriceTotalInclAdd * c.Element.Factor * c.Factor),
              Count = m.Count()
            }),
           Count = posGroups.Count()
         }).ToList();



      // This matches the column source in FillResultList: all entries, sorted by GroupID, without
      // the optional and inactive filter.
      var distinctSteps =
              (from p in _AllElePos
               group p by p.Element.GroupID into g
               select g.First()
               into oe
               orderby oe.Element.GroupID
               select oe).ToList();

      List<string> steps = new List<string>();
      foreach (var ele in distinctSteps)
      {
        steps.Add(ele.Element.GroupID);
      }


      List<List<object>> resultAsList = new List<List<object>>();

      foreach (var resultRow in resultsByGroup)
      {
        List<object> curRow = new List<object>();

        //add BuildingStepID
        curRow.Add(resultRow.BuildingStepID);

        double total = 0;
        //add results of elementgroups
        foreach (string elementGroup in steps)
        {
          double curSum = 0;
          // Sums is grouped by GroupID, so at most one entry matches, and an element group with no
          // match stays 0.
          foreach (var s in resultRow.Sums)
          {
            if (elementGroup.Equals(s.Step))
            {
              curSum = s.Sum;
            }
          }

          total += curSum;
          curRow.Add(curSum);
        }

        //total
        curRow.Add(total);

        // As in FillResultList, only rows with a positive total are kept.
        if (total > 0)
        {
          resultAsList.Add(curRow);
        }
      }

      gvResultsByGroup.AutoGenerateColumns = false;
      gvResultsByGroup.Columns.Clear();

      GridViewDataColumn col = null;

      //define 1st result column
      col = new GridViewTextBoxColumn(QuickCalc.Properties.Resources.Title_BuildingStep);
      col.Name = "Step";
      col.MaxWidth = col.Width = 250;
      col.MinWidth = 250;

      gvResultsByGroup.Columns.Add(col);

      foreach (string group in steps)
      {
        ElementGroup currentGroup = _CurData.CurrentProject.ElementGroups.FirstOrDefault(g => g.ElementGroupID == group);
        string desc = "";
        if (currentGroup != null)
        {
          desc = currentGroup.Description;
        }

        col = new GridViewDecimalColumn(group + " " + desc);
        col.Name = group;
        col.MaxWidth = col.Width = 100;
        col.MinWidth = 100;
        // Here the element group columns also carry the N2 format, not only the summary items.
        col.FormatString = "{0:N2}";

        gvResultsByGroup.Columns.Add(col);
      }

      //total column
      col = new GridViewDecimalColumn(QuickCalc.Properties.Resources.Title_Total);
      col.Name = "Total";
      col.MaxWidth = col.Width = 100;
      col.MinWidth = 100;
      col.FormatString = "{0:N2}";

      gvResultsByGroup.Columns.Add(col);

      //Insert results from list
      gvResultsByGroup.Rows.Clear();
      foreach (var row in resultAsList)
      {
        var newRow = gvResultsByGroup.Rows.AddNew();
        for (int i = 0; i < row.Count; i++)
        {
          // Column 0 holds the BuildingStepID in the row list, but the grid shows that step's
          // LongText instead. When no step matches, including the null-key group with no null-ID
          // step, the cell is empty.
          if (i == 0)
          {
            BuildingStep cs = _CurData.CurrentProject.BuildingSteps.FirstOrDefault(s => s.BuildingStepID == row[i]?.ToString());
            string desc = "";
            if (cs != null)
            {
              desc = cs.LongText;
            }
            newRow.Cells[i].Value = desc;
          }
          else
          {
            newRow.Cells[i].Value = row[i];
          }
        }
      }

      //Insert summary rows
      GridViewSummaryRowItem summary = new GridViewSummaryRowItem();
      // The summary items are built the same way as in FillResultList, so the step column shows
      // the Title_Total label and every decimal column is summed.
      for (int i = 0; i < gvResultsByGroup.Columns.Count; i++)
      {
        GridViewSummaryItem item = new GridViewSummaryItem();
        item.Name = gvResultsByGroup.Columns[i].Name;
        if (gvResultsByGroup.Columns[i] is GridViewDecimalColumn)
        {
          item.Aggregate = GridAggregateFunction.Sum;
          item.FormatString = "{0:N2}";
        }
        else
        {
          item.Aggregate = GridAggregateFunction.Count;
          item.FormatString = QuickCalc.Properties.Resources.Title_Total;
        }
        summary.Add(item);
      }

      gvResultsByGroup.SummaryRowsBottom.Clear();

      gvResultsByGroup.SummaryRowsBottom.Add(summary);
      // The just-added bottom summary row is the only one, so index 0 pins it.
      gvResultsByGroup.MasterView.SummaryRows[0].PinPosition = PinnedRowPosition.Bottom;
    }

  }
}
