using System.Collections.Generic;
using System.Linq;
using QuickCalc;

namespace QCLegacy
{
	/// <summary>
	/// Catalogue of root elements, stored in one ELEKAT row. Its additions, building steps and
	/// text variables belong to its project row, which has the catalogue ID as project number and
	/// an empty AVA number.
	/// </summary>
	public class RootElementCatalogue
	{
		internal DB DB;

		public RootElementCatalogue(DB db, string catID)
		{
			DB = db;
			ID = catID;
			RootProject = new Project(db, catID, "");
		}

		public string ID { get; private set; }

		public Project RootProject { get; private set; }

		public List<Description> AllDescriptions
		{
			get { return DB.GetRootElementRows(this).SelectMany(row => new RootElement(this, row).Descriptions).ToList(); }
		}

		public RootElementHierarchy GetHierarchy(double hierID)
		{
			return new RootElementHierarchy(this, hierID);
		}
	}
}
