// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Telerik.WinControls.Data
{
    public enum FilterOperator
    {
        None, IsLike, IsNotLike, IsLessThan, IsLessThanOrEqualTo, IsEqualTo, IsNotEqualTo, IsGreaterThanOrEqualTo,
        IsGreaterThan, StartsWith, EndsWith, Contains, NotContains, IsNull, IsNotNull, IsContainedIn, IsNotContainedIn,
    }

    public enum FilterLogicalOperator { And, Or }

    /// <summary>A condition on one property: PropertyName Operator Value.</summary>
    public class FilterDescriptor
    {
        public FilterDescriptor()
        {
        }

        public FilterDescriptor(string propertyName, FilterOperator filterOperator, object value)
        {
            PropertyName = propertyName;
            Operator = filterOperator;
            Value = value;
        }

        public string PropertyName { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }

        /// <summary>Whether an item passes; valueOf gives the item's value of a property name.</summary>
        internal virtual bool Matches(Func<string, object> valueOf) => DataValues.Test(Operator, valueOf(PropertyName), Value);
    }

    /// <summary>Conditions joined by LogicalOperator.</summary>
    public class CompositeFilterDescriptor : FilterDescriptor
    {
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        public FilterLogicalOperator LogicalOperator
        {
            get => FilterDescriptors.LogicalOperator;
            set => FilterDescriptors.LogicalOperator = value;
        }

        internal override bool Matches(Func<string, object> valueOf) => FilterDescriptors.Matches(valueOf);
    }

    public class FilterDescriptorCollection : ObservableCollection<FilterDescriptor>
    {
        public FilterLogicalOperator LogicalOperator { get; set; }

        public FilterDescriptor Add(string propertyName, FilterOperator filterOperator, object value)
        {
            var descriptor = new FilterDescriptor(propertyName, filterOperator, value);
            Add(descriptor);
            return descriptor;
        }

        public bool Contains(string propertyName) => this.Any(d => d.PropertyName == propertyName);

        /// <summary>Whether an item passes all (And) or one (Or) of the conditions; no conditions pass everything.</summary>
        internal bool Matches(Func<string, object> valueOf)
        {
            return Count == 0 || (LogicalOperator == FilterLogicalOperator.And ? this.All(d => d.Matches(valueOf)) : this.Any(d => d.Matches(valueOf)));
        }

        public void Remove(string propertyName)
        {
            foreach (FilterDescriptor descriptor in this.Where(d => d.PropertyName == propertyName).ToList())
            {
                Remove(descriptor);
            }
        }
    }

    public class SortDescriptor
    {
        public SortDescriptor()
        {
        }

        public SortDescriptor(string propertyName, ListSortDirection direction)
        {
            PropertyName = propertyName;
            Direction = direction;
        }

        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
    }

    public class SortDescriptorCollection : ObservableCollection<SortDescriptor>
    {
        public SortDescriptor Add(string propertyName, ListSortDirection direction)
        {
            var descriptor = new SortDescriptor(propertyName, direction);
            Add(descriptor);
            return descriptor;
        }

        public void AddRange(params SortDescriptor[] descriptors)
        {
            foreach (SortDescriptor descriptor in descriptors)
            {
                Add(descriptor);
            }
        }

        public bool Contains(string propertyName) => this.Any(d => d.PropertyName == propertyName);

        /// <summary>"Name ASC, Other DESC".</summary>
        public string Expression
        {
            get => string.Join(", ", this.Select(d => d.PropertyName + (d.Direction == ListSortDirection.Ascending ? " ASC" : " DESC")));
            set
            {
                Clear();
                foreach (string part in (value ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] words = part.Trim().Split(' ');
                    Add(words[0], words.Length > 1 && words[1].Equals("DESC", StringComparison.OrdinalIgnoreCase) ? ListSortDirection.Descending : ListSortDirection.Ascending);
                }
            }
        }
    }

    /// <summary>Groups by the properties in GroupNames.</summary>
    public class GroupDescriptor
    {
        public GroupDescriptor()
        {
        }

        public GroupDescriptor(string expression)
        {
            Expression = expression;
        }

        public SortDescriptorCollection GroupNames { get; } = new SortDescriptorCollection();

        public string Expression
        {
            get => GroupNames.Expression;
            set => GroupNames.Expression = value;
        }

        public string Format { get; set; }
    }

    public class GroupDescriptorCollection : ObservableCollection<GroupDescriptor>
    {
        public GroupDescriptor Add(string propertyName, ListSortDirection direction)
        {
            var descriptor = new GroupDescriptor();
            descriptor.GroupNames.Add(propertyName, direction);
            Add(descriptor);
            return descriptor;
        }

        /// <summary>"Name ASC" per group level, levels joined by ";".</summary>
        public string Expression
        {
            get => string.Join("; ", this.Select(d => d.Expression));
            set
            {
                Clear();
                foreach (string part in (value ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Add(new GroupDescriptor(part.Trim()));
                }
            }
        }
    }

    /// <summary>The items that share one group key.</summary>
    public class Group<T> : IEnumerable<T>
    {
        protected readonly List<T> items = new List<T>();

        public Group(object key)
        {
            Key = key;
        }

        public object Key { get; }
        public Group<T> Parent { get; set; }
        public int Level => Parent == null ? 0 : Parent.Level + 1;
        public virtual int ItemCount => items.Count;
        public T this[int index] => items[index];
        public IList<T> Items => items;

        public bool Contains(T item) => items.Contains(item);
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>How filters and sorting compare values: texts without case, numbers of any type, null first.</summary>
    internal static class DataValues
    {
        public static string Text(object value) => value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);

        public static int Compare(object a, object b)
        {
            a = a is DBNull ? null : a;
            b = b is DBNull ? null : b;
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }
            if (a is string || b is string)
            {
                return string.Compare(Text(a), Text(b), StringComparison.CurrentCultureIgnoreCase);
            }
            if (a.GetType() != b.GetType())
            {
                b = ConvertTo(b, a.GetType());
                if (b == null)
                {
                    return string.Compare(Text(a), Text(b), StringComparison.CurrentCultureIgnoreCase);
                }
            }
            return a is IComparable comparable ? comparable.CompareTo(b) : string.Compare(Text(a), Text(b), StringComparison.CurrentCulture);
        }

        private static object ConvertTo(object value, Type type)
        {
            try
            {
                if (type.IsEnum)
                {
                    return value is string text ? Enum.Parse(type, text, true) : Enum.ToObject(type, value);
                }
                return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException || e is ArgumentException)
            {
                return null;
            }
        }

        public static bool Test(FilterOperator op, object value, object operand)
        {
            switch (op)
            {
                case FilterOperator.None:
                    return true;
                case FilterOperator.IsNull:
                    return value == null || value is DBNull;
                case FilterOperator.IsNotNull:
                    return !(value == null || value is DBNull);
                case FilterOperator.Contains:
                    return Text(value).IndexOf(Text(operand), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterOperator.NotContains:
                    return Text(value).IndexOf(Text(operand), StringComparison.CurrentCultureIgnoreCase) < 0;
                case FilterOperator.StartsWith:
                    return Text(value).StartsWith(Text(operand), StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.EndsWith:
                    return Text(value).EndsWith(Text(operand), StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.IsLike:
                case FilterOperator.IsNotLike:
                    string pattern = "^" + Regex.Escape(Text(operand)).Replace("%", ".*").Replace("\\*", ".*") + "$";
                    return Regex.IsMatch(Text(value), pattern, RegexOptions.IgnoreCase) == (op == FilterOperator.IsLike);
                case FilterOperator.IsContainedIn:
                case FilterOperator.IsNotContainedIn:
                    bool contained = operand is IEnumerable values && !(operand is string) && values.Cast<object>().Any(v => Compare(value, v) == 0);
                    return contained == (op == FilterOperator.IsContainedIn);
            }
            if (value == null || operand == null)
            {
                bool same = (value == null) == (operand == null);
                return op == FilterOperator.IsEqualTo ? same : op == FilterOperator.IsNotEqualTo && !same;
            }
            int c = Compare(value, operand);
            switch (op)
            {
                case FilterOperator.IsEqualTo: return c == 0;
                case FilterOperator.IsNotEqualTo: return c != 0;
                case FilterOperator.IsLessThan: return c < 0;
                case FilterOperator.IsLessThanOrEqualTo: return c <= 0;
                case FilterOperator.IsGreaterThan: return c > 0;
                default: return c >= 0;
            }
        }
    }
}
