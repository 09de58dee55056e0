/*
 * Stores a named flag with optional additional text, keyed by its own ID together with the owning
 * project's ID; ToString shows only the name, and GetForeignSQL renders the two key values as
 * column assignments under a caller-chosen prefix.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    public class Flag : QCDbItem
    {
        public Flag() : base()
        {
            // Only FlagID is generated here; the project part of the key is set through
            // SetProject.
            FlagID = Guid.NewGuid();
        }

        public Flag ShallowCopy()
        {
            return (Flag)this.MemberwiseClone();
        }

        [Key, Column(Order = 1)]
        public Guid FlagID { get; set; }
        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        public virtual Project Project { get; private set; }
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        public string Name { get; set; }

        public string AdditionalText { get; set; }

        public override string ToString()
        {
            return Name;
        }
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb<Flag>(this);
        }
        public override string GetForeignSQL(string ForeignKeyBase = "FlagRow")
        {
            return " " + ForeignKeyBase + "_ProjectID = '" + ProjectID.ToString() + "', " + ForeignKeyBase + "_FlagID = '" + FlagID.ToString() + "'";
        }
    }
}
