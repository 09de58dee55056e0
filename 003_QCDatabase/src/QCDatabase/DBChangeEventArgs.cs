/*
 * Carries the details of a database change to event handlers: project type, rows affected, kind of
 * change and, optionally, the changed items. Both constructors default the change kind to
 * DataSaved.
 */
using QCDatabase.Entities;
using System;
using System.Collections.Generic;

namespace QCDatabase
{
    public class DBChangeEventArgs : EventArgs
    {
        public ProjectTypes ProjectType
        {
            get; set;
        }
        public int AffectedRowCount
        {
            get; set;
        }

        public List<QCDbItem> ChangedItems
        {
            get; set;
        }

        public DBChangedType ChangeType
        {
            get; set;
        }

        /// <summary>
        /// changedItems defaults to null, so ChangedItems can be null even when a row count is
        /// given.
        /// </summary>
        public DBChangeEventArgs(ProjectTypes type, int affectedRowCount, DBChangedType chType = DBChangedType.DataSaved,
            List<QCDbItem> changedItems = null)
        {
            ProjectType = type;
            AffectedRowCount = affectedRowCount;
            ChangeType = chType;
            ChangedItems = changedItems;
        }

        /// <summary>
        /// Leaves ChangedItems null and the row count zero, so handlers must check for null before
        /// iterating.
        /// </summary>
        public DBChangeEventArgs(ProjectTypes type, DBChangedType chType = DBChangedType.DataSaved)
        {
            ProjectType = type;
            AffectedRowCount = 0;
            ChangeType = chType;
        }
    }
}
