/*
 * Carries the data for one property change: the items it touched, the property's name and that
 * property's values before the change, all fixed at construction.
 */
using System.Collections.Generic;

namespace QCDatabase
{
    public class QCItemsChangedEventArgs
    {
        private readonly List<QCDbItem> changedItems = new List<QCDbItem>();
        private readonly string changedProperty;
        private readonly List<object> orgPropertyValues; 

        public List<QCDbItem> ChangedItems
        {
            get { return changedItems; }
        }

        public string ChangedProperty
        {
            get { return changedProperty; }
        }

        /// <summary>
        /// The values of the changed property before the ChangedEvent
        /// </summary>
        public List<object> OriginalPropertyValues
        {
            get { return orgPropertyValues; }
        }

        public QCItemsChangedEventArgs(List<QCDbItem> items, string property, List<object> originalPropertyValues)
        {
            // This assignment replaces the list made by the field initializer, so the getters hand
            // back the caller's own list objects, and the caller can still change them.
            changedItems = items;
            changedProperty = property;
            orgPropertyValues = originalPropertyValues;
        }
    }
}
