using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;

namespace QCDatabase
{
    /// <summary>
    /// ObservableListSource implements IListSource interface for binding
    /// with BindingSource the results of LINQ queries that return a IBindingList.
    /// </summary>
    /// <typeparam name="T">Specifies the type of elements in the ObservableListSource.</typeparam>
    public class ObservableListSource<T> : ObservableCollection<T>, IListSource where T : class
    {
        //Used to determine when to call ListChanged event
        private bool _suppressNotification;

        // This class returns a BindingList instance whenever
        // GetList() is called.
        private IBindingList _bindingList;
        public bool AllowNotifications { get { return !_suppressNotification; } }

        //from ObservableCollection
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // While suppressed, collection-change events are dropped entirely, not queued, so a
            // bound control misses them until a later event or reset.
            if (!_suppressNotification)
            {
                // Exceptions thrown by subscribers are caught and discarded, so a failing handler
                // never aborts the change that was already applied.
                try { base.OnCollectionChanged(e); }
                catch (Exception) { }
            }
        }

        //from ObservableCollection
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (!_suppressNotification)
            { base.OnPropertyChanged(e); }
        }

        /// <summary>
        /// Enables events ListChanged to be called on IBindingList Interface.
        /// NOTE: By default events on InotifyPropertyChanged of type T items are not called.
        /// To activate them, you must declare the event and raise it inside every property of
        /// T entity class. By doind this, you can automatically update the DataGridView or ListBox
        /// that is bound to this ObservableListSource if you change any property of any T entity.
        /// </summary>
        public void ActivateNotifications()
        { _suppressNotification = false; }

        /// <summary>
        /// Disable any notification when add/remove operation are done with entities.
        /// In this case ListChanged event on the binded control is not called when
        /// Add/Remove operations are done.
        /// </summary>
        public void DeactivateNotifications()
        { _suppressNotification = true; }

        //returns false because this implementation always returns a List.
        bool IListSource.ContainsListCollection { get { return false; } }

        //returns a IBindingList that is the binding source for
        //any ObservableCollection.
        IList IListSource.GetList()
        { return _bindingList ?? (_bindingList = this.ToBindingList()); }

        /// <summary>
        /// The range is enumerated twice, once to remove and once to build the event list, so it
        /// must yield the same items both times. Items not in the collection are skipped silently
        /// but still appear in the event.
        /// </summary>
        public virtual void RemoveRange(IEnumerable<T> range) {
            bool oldSuppressNotification = _suppressNotification;
            // Per-item events are suppressed so bound controls get one notification for the whole
            // batch instead of one per item.
            _suppressNotification = true;
            foreach (var item in range){
                base.Remove(item);
            }
            // The earlier state is restored rather than cleared, so a caller's
            // DeactivateNotifications stays in effect; in that case the batch event below is
            // dropped too.
            _suppressNotification = oldSuppressNotification;
            // An empty range still raises a Remove event with an empty item list.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, range.ToList()));
        }

        public virtual void AddRange(IEnumerable<T> range)
        {
            // The same rules as RemoveRange apply: the range is enumerated twice and the earlier
            // suppression state is kept.
            bool oldSuppressNotification = _suppressNotification;
            _suppressNotification = true;
            foreach (var item in range)
            {
                base.Add(item);
            }
            _suppressNotification = oldSuppressNotification;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, range.ToList()));
        }

        public void RaiseOnCollectionChangedEvent(NotifyCollectionChangedAction action, System.Collections.IList list)
        {
            // The starting index is always 1, whatever the position of the items.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, list,1));
        }

        public void RaiseOnCollectionChangedEvent(NotifyCollectionChangedAction action)
        {
            // This constructor accepts only Reset; any other action throws ArgumentException.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action));
        }
    }
}
