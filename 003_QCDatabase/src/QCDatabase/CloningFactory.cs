/*
 * Holds the settings for copying an Element into a target project and passes them on to the
 * Element's Clone extension. Setting LogChanges to true creates a fresh change log and publishes
 * it through the static QCExtensions.CloneChangeLog slot, which every factory shares; the
 * finalizer clears that slot. TargetProject and CurrentContext must be set before CloneElement is
 * called, or it throws.
 */
using QCDatabase.Entities;
using System;
using System.Linq;

namespace QCDatabase
{
    public class CloningFactory
    {
        // Settings
        public bool CreateNewItems = true;
        public bool OverwriteItems = false;
        public bool PositionClone_CheckName = false; // true: check positions for same name
        public bool PositionClone_CheckUnit = false; // true: check positions for same unit
        public Flag NewElementFlag = null;
        public Flag NewPositionFlag = null;
        public ElementGroup NewElementGroup = null;
        public Project TargetProject = null;
        public QCCurrentData CurrentContext = null;
        public ObservableListSource<LogEntry> ChangeLog = null;

        public bool LogChanges // true if changes should be logged
        {
            get { return _LogChanges; }
            set
            {
                _LogChanges = value;
                if (value)
                {
                    // Each assignment of true replaces ChangeLog with a new empty list, so entries
                    // from earlier clones are lost unless a caller kept a reference to the old
                    // list.
                    ChangeLog = new ObservableListSource<LogEntry>();
                    QCExtensions.CloneChangeLog = ChangeLog;
                }
                else
                {
                    // Turning logging off clears only the static slot; ChangeLog still holds its
                    // last list.
                    QCExtensions.CloneChangeLog = null;
                }
            }
        }
        private bool _LogChanges = true;
        public bool RaiseChangedEvents = true;

        public CloningFactory(bool logChanges = true)
        {
            // The constructor goes through the property so that the static slot is set or cleared
            // as soon as the factory is created.
            this.LogChanges = logChanges;
        }

        ~CloningFactory()
        {
            // Remove log from clone extension
            QCExtensions.CloneChangeLog = null;
        }

        public Element CloneElement(Element ele)
        {
            if (this.TargetProject == null)
            {
                throw new Exception("TargetProject not set");
            }
            if (this.CurrentContext == null)
            {
                throw new Exception("Context not set");
            }
            // The factory's fields map one to one onto Clone's named options.
            return ele.Clone(TargetProject, CurrentContext,
                newEleGroup: this.NewElementGroup, raiseChangedEvents: this.RaiseChangedEvents,
                positionCheckName: this.PositionClone_CheckName, positionCheckUnit: this.PositionClone_CheckUnit, newElementFlag: this.NewElementFlag, newPositionFlag: this.NewPositionFlag);
        }
    }
}
