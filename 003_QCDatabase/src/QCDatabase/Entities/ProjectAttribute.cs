/*
 * Describes a typed attribute of a project whose value is stored as a string. ValueString parses
 * that string according to AttributeType and returns display text, falling back to a placeholder
 * when parsing fails. Further fields hold a local name, a description, a group, selection values
 * and a system-attribute flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    public class ProjectAttribute : QCDbItem
    {
        public ProjectAttribute() : base()
        {
            ProjectAttributeID = Guid.NewGuid();
        }

        public ProjectAttribute ShallowCopy()
        {
            return (ProjectAttribute)this.MemberwiseClone();
        }

        [Key, Column(Order = 1)]
        public Guid ProjectAttributeID { get; set; }
        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        public virtual Project Project { get; private set; }
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        public string Name { get; set; }
        public ProjectAttributeType AttributeType { get; set; }

        public string Value { get; set; }
        [NotMapped]
        public string ValueString
        {
            get
            {
                // Parsing uses the current culture's format rules, so the same stored text can
                // parse differently on machines with other culture settings.
                switch (AttributeType)
                {
                    case ProjectAttributeType.Boolean:
                        bool resultB = false;
                        // A value that is not "true" or "false" in any letter case shows as "-";
                        // otherwise the localized yes or no button text is returned.
                        if (!bool.TryParse(Value, out resultB))
                            return "-";
                        return resultB ? QuickCalc.Properties.Resources.Text_YesButton : QuickCalc.Properties.Resources.Text_NoButton;
                    case ProjectAttributeType.DateTime:
                        DateTime resultD = DateTime.Now;
                        // An unparsable date shows as empty; a valid one is reduced to the short
                        // date pattern, which drops any time part.
                        if (!DateTime.TryParse(Value, out resultD))
                            return "";
                        return resultD.ToShortDateString();
                    case ProjectAttributeType.Double:
                        double resultDo = 0;
                        if (!double.TryParse(Value, out resultDo))
                            return "";
                        return resultDo.ToString();
                    // Integers are reformatted, so a stored "007" displays as "7"; out-of-range or
                    // non-numeric text shows as empty.
                    case ProjectAttributeType.Integer:
                        int resultI = 0;
                        if (!int.TryParse(Value, out resultI))
                            return "";
                        return resultI.ToString();
                    // Selection and any unlisted type show the raw stored text unchanged.
                    case ProjectAttributeType.Selection:
                        return Value;
                    default:
                        return Value;
                }
            }
        }
        public string SelectionValues { get; set; }

        public bool IsSysAttribute { get; set; }
        public string LocalName { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb<ProjectAttribute>(this);
        }
        public override string GetForeignSQL(string ForeignKeyBase = "ProjectAttributeRow")
        {
            return " " + ForeignKeyBase + "_ProjectID = '" + ProjectID.ToString() + "', " + ForeignKeyBase + "_ProjectAttributeID = '" + ProjectAttributeID.ToString() + "'";
        }
    }
}
