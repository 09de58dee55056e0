/*
 * Records one change to a table row, naming the table, the row key, the kind of change and the
 * sending and target sessions; the constructor assigns a fresh ID and the local time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    public class LogEntry
    {
        public LogEntry()
        {
            LogEntryID = Guid.NewGuid();
            EntryTime = DateTime.Now;
        }

        [Key, Column(Order = 1)]
        public Guid LogEntryID { get; set; }
        public Guid ProjectID { get; set; }
        public DateTime EntryTime { get; set; }
        public LogEntryType LogEntryType { get; set; }
        public string TableName { get; set; }
        public string EntryKey { get; set; }
        public Guid SenderSessionID { get; set; }
        public Guid TargetSessionID { get; set; }

        public override string ToString()
        {
            // The time is printed in the current culture's short time format.
            return "(" + EntryTime.ToShortTimeString() + ")"+TableName+": (" + LogEntryType.ToString() + ")" + EntryKey;
        }
    }
}
