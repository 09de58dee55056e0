// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// A group of grid rows with its header row. Its items are all data rows under it, in the
    /// order shown; a group of an inner level is a subgroup, and its header row is a child row
    /// of the outer group's header row.
    /// </summary>
    public class DataGroup : Group<GridViewRowInfo>
    {
        internal readonly List<DataGroup> subgroups = new List<DataGroup>();
        internal readonly List<GridViewSummaryRowInfo> summaryRows = new List<GridViewSummaryRowInfo>();

        public DataGroup(object key, GridViewInfo viewInfo) : base(key)
        {
            GroupRow = new GridViewGroupRowInfo(viewInfo, this);
        }

        public GridViewGroupRowInfo GroupRow { get; }
        public string Header { get; set; } = "";

        /// <summary>The group descriptor that made this group (its level's).</summary>
        internal GroupDescriptor Descriptor { get; set; }

        /// <summary>Identifies the group among refreshes: the keys of it and its outer groups.</summary>
        internal string Path => (Parent is DataGroup outer ? outer.Path + "\u0001" : "") + DataValues.Text(Key);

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
        private readonly GridViewTemplate template;

        public DataGroupCollection()
        {
        }

        internal DataGroupCollection(GridViewTemplate template)
        {
            this.template = template;
        }

        private List<DataGroup> Groups
        {
            get { template?.EnsureView(); return groups; }
        }

        public int Count => Groups.Count;
        public DataGroup this[int index] => Groups[index];

        internal void Reset(IEnumerable<DataGroup> newGroups)
        {
            groups.Clear();
            groups.AddRange(newGroups);
        }

        public IEnumerator<DataGroup> GetEnumerator() => Groups.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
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

        /// <summary>The aggregate of the values (nulls left out of all but Count).</summary>
        internal object Evaluate(IEnumerable<object> values)
        {
            List<object> all = values.ToList();
            List<object> present = all.Where(v => v != null && !(v is DBNull)).ToList();
            List<double> numbers = present.Select(ToNumber).Where(n => n.HasValue).Select(n => n.Value).ToList();
            switch (Aggregate)
            {
                case GridAggregateFunction.Count: return all.Count;
                case GridAggregateFunction.Sum: return numbers.Sum();
                case GridAggregateFunction.Avg: return numbers.Count > 0 ? numbers.Average() : (object)null;
                case GridAggregateFunction.Min: return present.Count > 0 ? present.OrderBy(v => v, Comparer<object>.Create(DataValues.Compare)).First() : null;
                case GridAggregateFunction.Max: return present.Count > 0 ? present.OrderBy(v => v, Comparer<object>.Create(DataValues.Compare)).Last() : null;
                case GridAggregateFunction.First: return all.FirstOrDefault();
                case GridAggregateFunction.Last: return all.LastOrDefault();
                case GridAggregateFunction.Var:
                case GridAggregateFunction.StDev:
                    if (numbers.Count < 2)
                    {
                        return null;
                    }
                    double mean = numbers.Average();
                    double variance = numbers.Sum(n => (n - mean) * (n - mean)) / (numbers.Count - 1);
                    return Aggregate == GridAggregateFunction.Var ? variance : Math.Sqrt(variance);
                default: return null;
            }
        }

        private static double? ToNumber(object value)
        {
            try
            {
                return Convert.ToDouble(value, CultureInfo.CurrentCulture);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return null;
            }
        }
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
