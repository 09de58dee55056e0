// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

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
}
