// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Telerik.WinControls
{
    /// <summary>
    /// A list that tells about every change: OnItemAdded/OnItemRemoved for each item (owners keep
    /// their links there), then CollectionChanged.
    /// </summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        public event EventHandler CollectionChanged;

        public void AddRange(params T[] items) => AddRange((IEnumerable<T>)items);

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items.ToList())
            {
                Add(item);
            }
        }

        protected virtual void OnItemAdded(T item)
        {
        }

        protected virtual void OnItemRemoved(T item)
        {
        }

        protected virtual void OnCollectionChanged() => CollectionChanged?.Invoke(this, EventArgs.Empty);

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnItemAdded(item);
            OnCollectionChanged();
        }

        protected override void SetItem(int index, T item)
        {
            T old = this[index];
            base.SetItem(index, item);
            OnItemRemoved(old);
            OnItemAdded(item);
            OnCollectionChanged();
        }

        protected override void RemoveItem(int index)
        {
            T old = this[index];
            base.RemoveItem(index);
            OnItemRemoved(old);
            OnCollectionChanged();
        }

        protected override void ClearItems()
        {
            List<T> old = this.ToList();
            base.ClearItems();
            foreach (T item in old)
            {
                OnItemRemoved(item);
            }
            OnCollectionChanged();
        }
    }

    /// <summary>The children of an element; adding sets the child's Parent (taking it from its old parent).</summary>
    public class RadElementCollection : NotifyingCollection<RadElement>
    {
        public RadElementCollection(RadElement owner)
        {
            Owner = owner;
        }

        public RadElement Owner { get; }

        protected override void OnItemAdded(RadElement item)
        {
            if (item.Parent != null && item.Parent != Owner)
            {
                item.Parent.Children.Remove(item);
            }
            item.Parent = Owner;
            Owner.InvalidateLayout();
        }

        protected override void OnItemRemoved(RadElement item)
        {
            if (item.Parent == Owner && !Contains(item))
            {
                item.Parent = null;
            }
            Owner.InvalidateLayout();
        }
    }

    /// <summary>A collection of items owned by an element; Add returns the item it added.</summary>
    public class RadItemOwnerCollection : NotifyingCollection<RadItem>
    {
        public RadItemOwnerCollection()
        {
        }

        public RadItemOwnerCollection(RadElement owner)
        {
            Owner = owner;
        }

        public RadElement Owner { get; set; }

        public RadItem this[string name] => this.FirstOrDefault(i => i.Name == name);

        public new RadItem Add(RadItem item)
        {
            base.Add(item);
            return item;
        }
    }
}
