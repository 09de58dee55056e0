/*
 * Event data that names the database items to select; the list passed in is exposed as is through
 * ItemsToSelect.
 */
using System.Collections.Generic;

namespace QCDatabase
{
    public class QCSelectionEventArgs : System.EventArgs
    {
        private readonly List<QCDbItem> itemsToSelect;

        public List<QCDbItem> ItemsToSelect
        {
            get { return itemsToSelect; }
        }

        public QCSelectionEventArgs(List<QCDbItem> items)
            : base()
        {
            itemsToSelect = items;
        }
    }
}
