/*
 * Holds a named print setting of a project as a text and a value, typed by a ProjectAttributeType;
 * unlike the Guid-keyed entities, its ID is a string that the caller must assign.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    public class PrintParameter : QCDbItem
    {
        public PrintParameter() : base()
        {
        }

        public PrintParameter ShallowCopy()
        {
            return (PrintParameter)this.MemberwiseClone();
        }

        [Key, Column(Order = 1)]
        public string PrintParameterID { get; set; }
        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        public virtual Project Project { get; private set; }
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        public string Text { get; set; }
        public string Value { get; set; }

        public ProjectAttributeType ParameterType { get; set; }
        public override string ToString()
        {
            // For example, ID "Margin" with type Double and value "2" renders as "Margin(Double):
            // 2".
            return PrintParameterID + "(" + ParameterType.ToString() + "): " + Value;
        }
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb<PrintParameter>(this);
        }
        public override string GetForeignSQL(string ForeignKeyBase = "PrintParameterRow")
        {
            // Because the ID is text, a null ID becomes empty and each single quote is doubled, so
            // "A'B" is written as 'A''B' inside the literal.
            return " " + ForeignKeyBase + "_ProjectID = '" + ProjectID.ToString() + "', " + ForeignKeyBase + "_PrintParameterID = '" + (PrintParameterID ?? "").Replace("'", "''") + "'";
        }
    }
}
