/*
 * Records one change: the database item it affected and the kind of change made.
 */
using QuickCalc;

namespace QCDatabase
{
    public class LogEntry
    {
        public ItemChange Change;
        public QCDbItem Item;
        public LogEntry(QCDbItem item, ItemChange change)
        {
            this.Change = change;
            this.Item = item;
        }
    }
}
