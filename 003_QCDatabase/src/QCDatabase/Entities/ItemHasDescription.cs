/*
 * Links a description to the item it describes, which can be an element, a position, the project
 * itself or an element-position pair, and carries print options and a sort index for that pairing.
 * The parent is stored as a type tag plus a project ID and an item ID. SetParent fills these, and
 * the Parent property later resolves them lazily against the owning Project's collections and
 * caches the result. Element, Position, IsOptional and IsConstrained all build on that resolved
 * parent, so Project must be set before they are read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace QCDatabase.Entities
{
    public class ItemHasDescription : QCDbItem
    {
        public ItemHasDescription() : base()
        {
            ItemHasDescriptionID = Guid.NewGuid();
            // All four print switches start enabled, so a new link prints in full until a caller
            // turns parts off.
            Print = true;
            PrintImages = true;
            PrintLongText = true;
            PrintTitle = true;
        }

        public ItemHasDescription ShallowCopy()
        {
            return (ItemHasDescription)this.MemberwiseClone();
        }

        [Key, Column(Order = 1)]
        public Guid ItemHasDescriptionID { get; set; }
        [Key, Column(Order = 2)]
        public Guid ProjectID { get; private set; }
        [ForeignKey("ProjectID")]
        public virtual Project Project { get; private set; }
        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        public int SortIndex { get; set; }
        public bool Print { get; set; }
        public bool PrintTitle { get; set; }
        public bool PrintLongText { get; set; }
        public bool PrintImages { get; set; }
        [NotMapped]
        public bool IsConstrained
        {
            get
            {
                // Returns true when constraints are active and no constraint matches. For an
                // element parent a match needs both the description's building step and the
                // element's group; for a position parent the step alone is enough. For example,
                // with an element in group G and a description on step S, IsConstrained is false
                // only if some constraint pairs S with G.
                if (Project.ConstraintsActive)
                {
                    if (ParentType == DescriptionParent.Element)
                    {
                        return Project.ProjectConstraints.FirstOrDefault(pc => pc.Step == this.Description.BuildingStepRow && pc.Group == this.Element.GroupRow) == null;
                    }
                    else if (ParentType == DescriptionParent.Position)
                    {
                        return Project.ProjectConstraints.FirstOrDefault(pc => pc.Step == this.Description.BuildingStepRow) == null;
                    }
                }
                // When constraints are inactive, or the parent is neither an element nor a
                // position, the link never counts as constrained.
                return false;
            }
        }

        [NotMapped]
        public bool IsOptional
        {
            get
            {
                // Only element parents can be optional; every other parent type reports false.
                if (ParentType == DescriptionParent.Element)
                {
                    return this.Element.IsOptional;
                }
                return false;
            }
        }

        /// <summary>
        /// Parent_ProjectID and Parent_ItemID hold the stored reference to the parent; for a
        /// project parent both hold the ProjectID.
        /// </summary>
        public Guid? Parent_ProjectID { get; private set; }
        public Guid? Parent_ItemID { get; private set; }
        [NotMapped]
        private QCDbItem _Parent;
        [NotMapped]
        public QCDbItem Parent
        {
            get
            {
                // A lookup that finds nothing leaves _Parent null, so the search runs again on the
                // next read; a parent that is found stays cached until SetParent replaces it.
                if (_Parent == null)
                {
                    switch (ParentType)
                    {
                        case DescriptionParent.Element:
                            _Parent = Project.Elements.FirstOrDefault(e => e.ProjectID == Parent_ProjectID && e.ElementID == Parent_ItemID); break;
                        case DescriptionParent.Position:
                            _Parent = Project.Positions.FirstOrDefault(p => p.ProjectID == Parent_ProjectID && p.PositionID == Parent_ItemID); break;
                        case DescriptionParent.Project:
                            _Parent = Project; break;
                        case DescriptionParent.ElementHasPosition:
                            _Parent = Project.ElementPositions.FirstOrDefault(ep => ep.ProjectID == Parent_ProjectID && ep.ElementHasPositionID == Parent_ItemID); break;
                        default: break;
                    }
                }
                return _Parent;
            }
            private set
            {
                _Parent = value;
            }
        }

        [NotMapped]
        public Element Element
        {
            get
            {
                if (ParentType == DescriptionParent.Element)
                {
                    // Returns null for any other parent type, and also when the resolved parent is
                    // not an Element.
                    return Parent as Element;
                }
                return null;
            }
        }
        [NotMapped]
        public Position Position
        {
            get
            {
                if (ParentType == DescriptionParent.Position)
                {
                    return Parent as Position;
                }
                return null;
            }
        }

        public DescriptionParent ParentType { get; private set; }
        /// <summary>
        /// Caches the item as Parent first, then records its keys and ParentType according to its
        /// runtime type, checking Element, Position and Project in that order. Any other type is
        /// cached but leaves the stored keys and ParentType as they were.
        /// </summary>
        public void SetParent(QCDbItem item)
        {
            Parent = item;
            var parentE = item as Element;
            if (parentE != null)
            {
                Parent_ProjectID = parentE.ProjectID;
                Parent_ItemID = parentE.ElementID;
                ParentType = DescriptionParent.Element;
                return;
            }
            var parentP = item as Position;
            if (parentP != null)
            {
                Parent_ProjectID = parentP.ProjectID;
                Parent_ItemID = parentP.PositionID;
                ParentType = DescriptionParent.Position;
                return;
            }
            var parentProj = item as Project;
            if (parentProj != null)
            {
                Parent_ProjectID = parentProj.ProjectID;
                Parent_ItemID = parentProj.ProjectID;
                ParentType = DescriptionParent.Project;
                return;
            }
        }

        public Guid? Description_ProjectID { get; private set; }
        public string Description_DescriptionID { get; private set; }
        public virtual Description Description { get; private set; }
        /// <summary>
        /// A null description clears the link and both key parts.
        /// </summary>
        public void SetDescription(Description description)
        {
            Description = description;
            Description_ProjectID = description?.ProjectID;
            Description_DescriptionID = description?.DescriptionID;
        }
        public override string ToString()
        {
            // Without a description the result is the parent text followed by " - " and nothing
            // more.
            return Parent.ToString() + " - " + Description?.ToString();
        }
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb<ItemHasDescription>(this);
        }
        public override string GetForeignSQL(string ForeignKeyBase = "ItemHasDescriptionRow")
        {
            return " " + ForeignKeyBase + "_ProjectID = '" + ProjectID.ToString() + "', " + ForeignKeyBase + "_ItemHasDescriptionID = '" + ItemHasDescriptionID.ToString() + "'";
        }
    }
}
