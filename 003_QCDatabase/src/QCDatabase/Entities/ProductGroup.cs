/*
 * Describes a product group of a project, with its positions, an optional price group link, and a
 * short name, name and description. Its total price comes from the project's element-position
 * links, not from its own Positions list. Project and price group are set through methods that
 * store the navigation object together with its key columns, and passing null to SetPriceGroup
 * clears both of its key columns.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Telerik.WinControls.UI;
	
namespace QCDatabase.Entities
{
	public class ProductGroup : QCDbItem
	{
		public ProductGroup()
		{ 
			ProductGroupID = Guid.NewGuid();
			// The empty list keeps Positions non-null on a new instance.
			Positions = new ObservableListSource<Position>();
        }

		public ProductGroup ShallowCopy()
        {
            return (ProductGroup)this.MemberwiseClone();
        }

		public System.Guid ProductGroupID { get; set; }

		public System.Guid ProjectID { get; private set; }

		public virtual Project Project { get; private set; }

        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        #region PriceGroup FK
        public System.Guid? PriceGroup_PriceGroupID { get; private set; }
		public System.Guid? PriceGroup_ProjectID { get; private set; }

        public virtual PriceGroup PriceGroup { get; private set; }

		public void SetPriceGroup(PriceGroup priceGroup)
		{
			PriceGroup = priceGroup;
			PriceGroup_ProjectID = priceGroup?.ProjectID;
			PriceGroup_PriceGroupID = priceGroup?.PriceGroupID;
		}
		#endregion

		public virtual ObservableListSource<Position> Positions { get; set; }

		public string ShortName { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }

        [NotMapped]
        public double PriceTotalInclAdd
        {
            get
            {
                // Counts only links whose position belongs to this group and that are not
                // constrained, not inactive, and not tied to an optional element. Each counted
                // link adds the position's surcharged total times the link factor times the
                // element factor. Example: a total of 200, link factor 3 and element factor 2 add
                // 1200.
                return Project.ElementPositions.Where(p => p.Position.ProductGroup == this && !p.IsConstrained && !p.IsInActive && !p.Element.IsOptional).Sum(p => p.Position.PriceTotalInclAdd * p.Factor * p.Element.Factor);
            }
        }

        public override string ToString()
        {
            // A null ShortName becomes empty text, leaving a leading space before Name.
            return ShortName + " " + Name;
        }

        #region Base implementations...
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase = "ProductGroupRow")
        {
            return $" {ForeignKeyBase}_ProjectID = '{ProjectID}', {ForeignKeyBase}_ProductGroupID = '{ProductGroupID}'";
        }
        #endregion
        
    }
}
