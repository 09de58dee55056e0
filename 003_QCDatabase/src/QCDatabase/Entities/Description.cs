using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using QuickCalc;
using System.Linq;

namespace QCDatabase.Entities
{
    public class Description : QCDbItem
    {
        /// <summary>
        /// A new description starts with empty texts rather than null and is printed by default, so
        /// callers can use its text members without null checks.
        /// </summary>
        public Description() : base()
        {  
            DescriptionID = Guid.NewGuid().ToString();
            DescriptionImages = new ObservableListSource<DescriptionHasImage>();
            Name = "";
            LongText = "";
            MatchText = "";
            Print = true;
        }

        /// <summary>
        /// The copy shares the image list and navigation references with the original, so changes
        /// through them affect both.
        /// </summary>
        public Description ShallowCopy()
        {
            return (Description)this.MemberwiseClone();
        }

        /// <summary>
        /// The key is composite: the same DescriptionID may exist once per project.
        /// </summary>
        [Key, Column(Order = 1)]
        public string DescriptionID { get; set; }

        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        public virtual Project Project { get; private set; }
        /// <summary>
        /// Sets both the navigation and the key column so they stay in step; a null project throws.
        /// </summary>
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        /// <summary>
        /// The short identifier of this description.
        /// Note that this is not necessarily unique, but WILL be used in reports.
        /// Example: 310 (in Short text), Fassaden Renovierungsarbeiten in Langtext.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The long text of this description
        /// Example: Fassaden Renovierungsarbeiten in Langtext.
        /// </summary>
        public string LongText { get; set; }

        /// <summary>
        /// The long text of the desctiption in a formatted RTF string.
        /// </summary>
        public string LongTextFormatted { get; set; }

        /// <summary>
        /// The text which element assignments from BASU will be matched with.
        /// </summary>
        public string MatchText { get; set; }

        /// <summary>
        /// True when this description is to be printed as part of reports.
        /// </summary>
        public Boolean Print { get; set; }

        /// <summary>
        /// True when the title of this description is to be printed.
        /// </summary>
        public Boolean PrintTitle { get; set; }

        /// <summary>
        /// True when the header (abschnittstext) of this description is to be printed.
        /// </summary>
        public Boolean PrintLongtext { get; set; }

        /// <summary>
        /// True when the images of this description are to be printed.
        /// </summary>
        public Boolean PrintImages { get; set; }

        /// <summary>
        /// True when the formatted text shall be used (instead of longtext)
        /// </summary>
        public Boolean UseFormattedText { get; set; }

        /// <summary>
        /// Both foreign key parts are nullable, so a description need not belong to a building
        /// stage.
        /// </summary>
        public Guid? BuildingStepRow_ProjectID { get; private set; }
        public string BuildingStepRow_BuildingStepID { get; private set; }

        public virtual BuildingStep BuildingStepRow { get; private set; }
        /// <summary>
        /// Passing null clears the building stage link, including both key columns.
        /// </summary>
        public void SetBuildingStep(BuildingStep buildingStep)
        {
            BuildingStepRow = buildingStep;
            BuildingStepRow_ProjectID = buildingStep?.ProjectID;
            BuildingStepRow_BuildingStepID = buildingStep?.BuildingStepID;
        }

        /// <summary>
        /// Gives an empty string instead of null when no building stage is linked.
        /// </summary>
        [NotMapped] public String BuildingStep
        {
            get
            {
                if (BuildingStepRow == null)
                    return "";
                return BuildingStepRow.LongText;
            }
        }

        [NotMapped]
        public String BuildingStepShort
        {
            get
            {
                if (BuildingStepRow == null)
                    return "";
                return BuildingStepRow.ShortText;
            }
        }

        /// <summary>
        /// Each {name} in LongText is replaced by the text of the project text variable whose ID
        /// equals name; unknown names are left as written. Example: "Wall {H}" with H = "2.5 m"
        /// gives "Wall 2.5 m". Needs Project to be loaded.
        /// </summary>
        [NotMapped]
        public String LongTextReplaced
        {
            get
            {
                String RetStr = LongText;

                foreach (String match in Regex.Matches(LongText, @"\{([^}]*)\}").Cast<Match>().Select(x => x.Groups[1].Value).ToList())
                {
                    var theVar = Project.TextVariables.FirstOrDefault(t => t.TextVariableID == match);
                    if (theVar != null)
                        RetStr = RetStr.Replace(@"{" + match + @"}", theVar.Text);
                }
                return RetStr;
            }
        }


        /// <summary>
        /// Collection of the images that have been assigned to this description.
        /// </summary>
        public ObservableListSource<DescriptionHasImage> DescriptionImages { get; set; }


        public override string ToString()
        {
            return DescriptionID + " - " + Name;
        }

        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase = "DescriptionRow")
        {
            // Builds a SQL assignment fragment from the composite key; the column prefix defaults
            // to DescriptionRow.
            return string.Format(" {0}_ProjectID = '{1}', {0}_DescriptionID = '{2}'", ForeignKeyBase, ProjectID, DescriptionID);
        }

        /// <summary>
        /// Returns all unique containers (e.g. Elements and Positions) thas have been
        /// assigned to this description in ItemHasDescription.
        /// Note that this method will not find the parent container of an element if it
        /// is assigned directly to a description! (=> only reports its own type)
        /// Useful method to find all containers that have been assigned to this description.
        /// </summary>
        public List<QCDbItem> GetAllContainers()
        {
            // One entry per assignment, so a container assigned twice is listed twice.
            return Project.ItemDescriptions.Where(d => d.Description_DescriptionID == DescriptionID).Select(s => s.Parent).ToList();
        }

        public List<Element> GetAllContainerElements()
        {
            return Project.ItemDescriptions.Where(d => d.Description_DescriptionID == DescriptionID && d.ParentType == DescriptionParent.Element).Select(s=>s.Element).ToList();
        }

        public List<Position> GetAllContainerPositions()
        {
            return Project.ItemDescriptions.Where(d => d.Description_DescriptionID == DescriptionID && d.ParentType == DescriptionParent.Position).Select(s => s.Position).ToList();
        }

        public int GetOptionalElementCount()
        {
            return GetAllContainerElements().Count(e => e.IsOptional);
        }

        /// <summary>
        /// Sums the usage count of every assigned position rather than counting positions.
        /// </summary>
        public int GetActivePositionCount()
        {
            return GetAllContainerPositions().Sum(p => p.RecalcUsageCount());
        }


    }
}
