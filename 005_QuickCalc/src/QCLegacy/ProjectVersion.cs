using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QCLegacy.QuickCalcABKDB;
using QuickCalc;

namespace QCLegacy
{
	/// <summary>
	/// Version of a project, stored in one KEVERSION row. Its elements are loaded on first use;
	/// the base element (type "B", ID -1) holds the positions and descriptions the elements
	/// share and is created when it is missing.
	/// </summary>
	public class ProjectVersion : INotifyPropertyChanged
	{
		internal ABKData.KEVERSIONRow _ProjectVersionRow;
		private List<Element> _Elements;
		private ProjectElement _BaseElement;

		public event PropertyChangedEventHandler PropertyChanged;

		public ProjectVersion(Project prj, ABKData.KEVERSIONRow versionRow)
		{
			Project = prj;
			_ProjectVersionRow = versionRow;
			Name = versionRow.KEVERSION;
		}

		public ProjectVersion(Project prj, string name)
		{
			Project = prj;
			Name = name;
			_ProjectVersionRow = prj.DB.GetProjectVersionRow(prj, name);
		}

		public ProjectVersion(DB db, ABKData.KEVERSIONRow versionRow)
			: this(new Project(db, versionRow.PROJNR, versionRow.AVANR), versionRow)
		{
		}

		public Project Project { get; private set; }

		public string Name { get; private set; }

		/// <summary>
		/// The version's average wage (BML), by which the average wage share of each position is
		/// multiplied.
		/// </summary>
		public double AverageWage
		{
			get { return _ProjectVersionRow.BML; }
		}

		/// <summary>
		/// The constraints are those of the project.
		/// </summary>
		public List<Constraint> Constraints
		{
			get { return Project.Constraints; }
		}

		/// <summary>
		/// The elements of the version without the base element.
		/// </summary>
		public List<Element> Elements
		{
			get
			{
				if (_Elements == null)
					_Elements = Project.DB.GetProjectElementRows(this).Select(row => (Element)new ProjectElement(this, row)).ToList();
				return _Elements;
			}
		}

		public ProjectElement BaseElement
		{
			get
			{
				if (_BaseElement == null)
				{
					_BaseElement = new ProjectElement(this, "B", -1);
					if (_BaseElement.IsNewDataRow)
						_BaseElement.CommitData(false);
				}
				return _BaseElement;
			}
		}

		public List<Position> AllPositions
		{
			get { return Elements.SelectMany(e => Project.DB.GetProjectElementPositionList((ProjectElement)e)).ToList(); }
		}

		public List<Description> AllDescriptions
		{
			get { return Elements.Concat(new Element[] { BaseElement }).SelectMany(e => Project.DB.GetProjectElementDescriptionList((ProjectElement)e)).ToList(); }
		}

		internal void NotifyElementsChanged()
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Elements"));
		}
	}
}
