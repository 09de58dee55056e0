// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>A group of grid rows with its header row.</summary>
    public class DataGroup : Group<GridViewRowInfo>
    {
        public DataGroup(object key, GridViewInfo viewInfo) : base(key)
        {
            GroupRow = new GridViewGroupRowInfo(viewInfo, this);
        }

        public GridViewGroupRowInfo GroupRow { get; }
        public string Header { get; set; } = "";

        public bool IsExpanded
        {
            get => GroupRow.IsExpanded;
            set => GroupRow.IsExpanded = value;
        }

        public void Expand() => IsExpanded = true;
        public void Collapse() => IsExpanded = false;
    }

    public class DataGroupCollection : IReadOnlyList<DataGroup>
    {
        private readonly List<DataGroup> groups = new List<DataGroup>();

        public int Count => groups.Count;
        public DataGroup this[int index] => groups[index];

        internal void Reset(IEnumerable<DataGroup> newGroups)
        {
            groups.Clear();
            groups.AddRange(newGroups);
        }

        public IEnumerator<DataGroup> GetEnumerator() => groups.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => groups.GetEnumerator();
    }

    public enum GridAggregateFunction { None, Count, Sum, Avg, Min, Max, First, Last, Var, StDev }

    /// <summary>One aggregate shown in a summary row: Aggregate of the column Name, formatted by FormatString.</summary>
    public class GridViewSummaryItem
    {
        public GridViewSummaryItem()
        {
        }

        public GridViewSummaryItem(string name, string formatString, GridAggregateFunction aggregate)
        {
            Name = name;
            FormatString = formatString;
            Aggregate = aggregate;
        }

        public string Name { get; set; } = "";
        public string FormatString { get; set; } = "{0}";
        public GridAggregateFunction Aggregate { get; set; }
    }

    public class GridViewSummaryRowItem : Collection<GridViewSummaryItem>
    {
        public GridViewSummaryRowItem()
        {
        }

        public GridViewSummaryRowItem(GridViewSummaryItem[] items)
        {
            foreach (GridViewSummaryItem item in items)
            {
                Add(item);
            }
        }
    }

    public class GridViewSummaryRowItemCollection : ObservableCollection<GridViewSummaryRowItem>
    {
    }

    public class GroupSummaryEvaluationEventArgs : EventArgs
    {
        public GroupSummaryEvaluationEventArgs(object value, DataGroup group, string formatString)
        {
            Value = value;
            Group = group;
            FormatString = formatString;
        }

        public object Value { get; set; }
        public string FormatString { get; set; }
        public DataGroup Group { get; }
    }

    public delegate void GroupSummaryEvaluateEventHandler(object sender, GroupSummaryEvaluationEventArgs e);

    public class GroupExpandedEventArgs : EventArgs
    {
    }

    public delegate void GroupExpandedEventHandler(object sender, GroupExpandedEventArgs e);
}
