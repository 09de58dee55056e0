/*
 * Records a project constraint that pairs an element group with a building step, plus free text in
 * Other. ItemHasDescription.IsConstrained searches a project's constraints for an entry whose Step
 * and Group match a description, so these two links determine what IsConstrained reports. Each
 * link is stored as a navigation plus its key columns, set through its own Set method.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    public class ProjectConstraint : QCDbItem
    {
        public ProjectConstraint() : base()
        {
            // Each new constraint gets its own ID; ProjectID is filled in by SetProject.
            ProjectConstraintID = Guid.NewGuid();
        }

        public ProjectConstraint ShallowCopy()
        {
            return (ProjectConstraint)this.MemberwiseClone();
        }

        [Key, Column(Order = 1)]
        public Guid ProjectConstraintID { get; set; }
        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        public virtual Project Project { get; private set; }
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        public string Group_ElementGroupID { get; private set; }
        public Guid? Group_ProjectID { get; private set; }
        public virtual ElementGroup Group { get; private set; }
        /// <summary>
        /// A null group clears the link and sets both key columns to null; SetBuildingStep handles
        /// a null step the same way.
        /// </summary>
        public void SetElementGroup(ElementGroup elementGroup)
        {
            Group = elementGroup;
            Group_ProjectID = elementGroup?.ProjectID;
            Group_ElementGroupID = elementGroup?.ElementGroupID;
        }

        public string Step_BuildingStepID { get; private set; }
        public Guid? Step_ProjectID { get; private set; }
        public virtual BuildingStep Step { get; private set; }
        public void SetBuildingStep(BuildingStep buildingStep)
        {
            Step = buildingStep;
            Step_ProjectID = buildingStep?.ProjectID;
            Step_BuildingStepID = buildingStep?.BuildingStepID;
        }

        public string Other { get; set; }
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb<ProjectConstraint>(this);
        }
        public override string GetForeignSQL(string ForeignKeyBase = "ProjectConstraintRow")
        {
            return " " + ForeignKeyBase + "_ProjectID = '" + ProjectID.ToString() + "', " + ForeignKeyBase + "_ProjectConstraintID = '" + ProjectConstraintID.ToString() + "'";
        }
    }
}
