/*
 * Represents a checklist entry owned by a project, with a subject, a status, a free
 * cross-reference and optional links to an element group and an LB group. Each link is held as a
 * navigation property plus its key columns, and the Set methods fill both together. Read-only text
 * properties expose the linked rows' display names, and GetForeignSQL renders the item's key as a
 * SQL fragment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Windows.Forms;
using QuickCalc.Properties;

namespace QCDatabase.Entities
{
    public class CheckListItem : QCDbItem
    {
        public CheckListItem() : base()
        {
            // A new item gets a fresh ID here; ProjectID stays empty until SetProject is called.
            CheckListItemID = Guid.NewGuid();
        }

        public CheckListItem ShallowCopy()
        {
            // MemberwiseClone copies field values only, so the copy shares the same Project and
            // group objects with the original.
            return (CheckListItem)this.MemberwiseClone();
        }

        /// <summary>
        /// CheckListItemID and ProjectID together form the composite key, in that column order.
        /// </summary>
        [Key, Column(Order = 1)]
        public Guid CheckListItemID { get; set; }
        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        public virtual Project Project { get; private set; }
        /// <summary>
        /// Sets the navigation and copies its ProjectID into the key, so project must not be null.
        /// </summary>
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        public string Subject { get; set; }

        public CheckListStatus Status { get; set; }

        public string CrossReference { get; set; }

        public string ElementGroupRow_ElementGroupID { get; private set; }
        public Guid? ElementGroupRow_ProjectID { get; private set; }
        public virtual ElementGroup ElementGroupRow { get; private set; }
        /// <summary>
        /// Passing null clears the link, because the null-conditional reads leave both key columns
        /// null.
        /// </summary>
        public void SetElementGroup(ElementGroup elementGroup)
        {
            ElementGroupRow = elementGroup;
            ElementGroupRow_ProjectID = elementGroup?.ProjectID;
            ElementGroupRow_ElementGroupID = elementGroup?.ElementGroupID;
        }
        /// <summary>
        /// Not stored in the database; yields an empty string when no group is linked, otherwise
        /// the group's Description.
        /// </summary>
        [NotMapped]
        public string ElementGroup
        {
            get
            {
                if (ElementGroupRow == null)
                    return "";
                return ElementGroupRow.Description;
            }
        }

        public string LBGroupRow_LBGroupID { get; private set; }
        public Guid? LBGroupRow_ProjectID { get; private set; }
        public virtual LBGroup LBGroupRow { get; private set; }
        public void SetLBGroup(LBGroup lBGroup)
        {
            LBGroupRow = lBGroup;
            LBGroupRow_ProjectID = lBGroup?.ProjectID;
            LBGroupRow_LBGroupID = lBGroup?.LBGroupID;
        }
        [NotMapped]
        public string LBGroup
        {
            get
            {
                if (LBGroupRow == null)
                    return "";
                return LBGroupRow.LongName;
            }
        }
        public override string ToString()
        {
            return CheckListItemID.ToString() + " - " + Subject;
        }
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb<CheckListItem>(this);
        }
        public override string GetForeignSQL(string ForeignKeyBase = "CheckListItemRow")
        {
            // With the default base this yields " CheckListItemRow_ProjectID = '<project guid>',
            // CheckListItemRow_CheckListItemID = '<item guid>'", a comma-separated pair of column
            // assignments.
            return " " + ForeignKeyBase + "_ProjectID = '" + ProjectID.ToString() + "', " + ForeignKeyBase + "_CheckListItemID = '" + CheckListItemID.ToString() + "'";
        }
    }
}
