/*
 * Groups price sets, LB groups and product groups under one project, with a name and a
 * description. The constructor assigns a new ID and empty collections, so none of the three lists
 * is null on a new instance. The project link is set through SetProject, which stores the object
 * and its key together. Like the other entities, it can refresh from the data context and build a
 * SQL assignment fragment from its key pair.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Telerik.WinControls.UI;

	
namespace QCDatabase.Entities
{
    public class PriceGroup : QCDbItem
	{
		public PriceGroup() { 
			PriceGroupID = Guid.NewGuid();
            PriceSets = new ObservableListSource<PriceSet>();
            LBGroups = new ObservableListSource<LBGroup>();
            ProductGroups = new ObservableListSource<ProductGroup>();
		}

		public PriceGroup ShallowCopy()
        {
            // The copy shares the three collection instances with the original, so adding to a
            // list on one also shows on the other.
            return (PriceGroup)this.MemberwiseClone();
        }

		public System.Guid PriceGroupID { get; set; }

		public System.Guid ProjectID { get; private set; }

		public virtual Project Project { get; private set; }

        public void SetProject(Project project)
        {
            Project = project;
            ProjectID = project.ProjectID;
        }

        public string Name { get; set; }
		public string Description { get; set; }
		public virtual ObservableListSource<PriceSet> PriceSets { get; set; }
        public virtual ObservableListSource<LBGroup> LBGroups { get; set; } 
        public virtual ObservableListSource<ProductGroup> ProductGroups { get; set; }

        public override string ToString()
        {
            return Name;
        }

        #region Base implementations...
        public override bool RefreshFromDb(QCData ctx, bool recursive = false)
        {
            return ctx.RefreshEntityFromDb(this);
        }

        public override string GetForeignSQL(string ForeignKeyBase = "PriceGroupRow")
        {
            return $" {ForeignKeyBase}_ProjectID = '{ProjectID}', {ForeignKeyBase}_PriceGroupID = '{PriceGroupID}'";
        }
        #endregion
        
    }
}
