using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QCLegacy.QuickCalcABKDB;
using QuickCalc;
using QuickCalcABKDBExtensions;

namespace QCLegacy
{
	/// <summary>
	/// Project stored in one VAPR row, keyed by project number and AVA number. Its variables,
	/// text variables, additions and building steps are the VAPRKW rows of the project.
	/// </summary>
	public class Project : INotifyPropertyChanged
	{
		internal DB DB;
		private string _ProjectNumber;
		private string _AvaNumber;
		private string _NonProductive = "";
		private bool _ConstraintsActive;
		private string _ConstraintsString = "";

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Loads the stored row if one exists for this key; otherwise the project stays new until
		/// CommitData creates the row.
		/// </summary>
		public Project(DB db, string prjNumber, string avaNumber)
		{
			DB = db;
			_ProjectNumber = prjNumber;
			_AvaNumber = avaNumber;

			if (DB.GetProjectRow(prjNumber, avaNumber) != null)
			{
				IsNewDataRow = false;
				ReadData();
			}
			else
			{
				IsNewDataRow = true;
			}
		}

		public Project(DB db, ABKData.VAPRRow prjRow)
		{
			DB = db;
			_ProjectNumber = prjRow.PROJNR;
			_AvaNumber = prjRow.AVANR;
			IsNewDataRow = false;
			ReadData(prjRow);
		}

		public bool IsNewDataRow { get; private set; }

		public ABKData.VAPRRow ProjectRow { get; private set; }

		public string ProjectNumber
		{
			get { return _ProjectNumber; }
		}

		public string AvaNumber
		{
			get { return _AvaNumber; }
		}

		/// <summary>
		/// "X" marks a project that is kept apart from the real ones, such as the preset.
		/// </summary>
		public string NonProductive
		{
			get { return _NonProductive; }
			set { _NonProductive = value; }
		}

		public bool ConstraintsActive
		{
			get { return _ConstraintsActive; }
			set { _ConstraintsActive = value; }
		}

		/// <summary>
		/// The building step and element group pairs the constraint string holds, written as
		/// "step:group,group|step:group".
		/// </summary>
		public List<Constraint> Constraints
		{
			get
			{
				return _ConstraintsString.Split('|').Where(d => d.Contains(':'))
					.SelectMany(d => d.Split(':')[1].Split(',').Where(g => !string.IsNullOrWhiteSpace(g)).Select(g => new Constraint(d.Split(':')[0], g)))
					.ToList();
			}
		}

		/// <summary>
		/// Variable values by lower-case variable ID.
		/// </summary>
		public Dictionary<string, double> VariableList
		{
			get { return ProjectRow.GetVariableList(DB.ABKDataBase); }
		}

		/// <summary>
		/// Text variable texts by lower-case variable ID.
		/// </summary>
		public Dictionary<string, string> TextVariableList
		{
			get { return ProjectRow.GetTextVariablesTable(DB.ABKDataBase).ToDictionary(v => v.KWID.ToLower(), v => v.IsKWBEZNull() ? "" : v.KWBEZ); }
		}

		/// <summary>
		/// With no row given the row is read again from the database.
		/// </summary>
		public bool ReadData(ABKData.VAPRRow prjRow = null)
		{
			ProjectRow = prjRow ?? DB.GetProjectRow(_ProjectNumber, _AvaNumber);

			if (!ProjectRow.IsNull("NICHTPROD"))
				_NonProductive = ProjectRow.NICHTPROD;
			if (!ProjectRow.IsNull("EINSCHR_AKTIV"))
				_ConstraintsActive = ProjectRow.EINSCHR_AKTIV;
			if (!ProjectRow.IsNull("EINSCHR"))
				_ConstraintsString = ProjectRow.EINSCHR;

			return true;
		}

		public bool CommitData(bool notify = true)
		{
			if (IsNewDataRow)
			{
				ProjectRow = DB.CreateNewProjectRow(_ProjectNumber, _AvaNumber);
				if (ProjectRow == null)
				{
					return false;
				}
				IsNewDataRow = false;
			}

			ProjectRow.NICHTPROD = _NonProductive;
			ProjectRow.EINSCHR_AKTIV = _ConstraintsActive;
			ProjectRow.EINSCHR = _ConstraintsString;

			if (notify)
			{
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
			}

			return DB.SaveProjectRow(ProjectRow);
		}

		/// <summary>
		/// Copies the project row under the new key, with its details (variables, additions ...)
		/// and versions when asked.
		/// </summary>
		public Project Duplicate(string newPrjNumber, string newAvaNumber, bool dupDetails = true, bool dupVersions = true)
		{
			Project newProject = DB.DuplicateProject(this, newPrjNumber, newAvaNumber);
			if (newProject == null)
			{
				return null;
			}

			if (dupDetails)
			{
				foreach (ProjectDetail detail in DB.GetProjectDetailList(this))
				{
					DB.DuplicateProjectDetail(detail, null, newProject);
				}
			}

			if (dupVersions)
			{
				foreach (ABKData.KEVERSIONRow versionRow in DB.GetProjectVersionRows(this))
				{
					DB.DuplicateProjectVersion(new ProjectVersion(this, versionRow), null, newProject);
				}
			}

			return newProject;
		}

		public double GetAdditionMultiplicator(string additionID)
		{
			return ProjectRow.GetAdditionMultiplier(DB.ABKDataBase, additionID);
		}

		public string GetBuildingStepName(string buildingStepID)
		{
			return ProjectRow.GetBuildingStepsName(DB.ABKDataBase, buildingStepID);
		}
	}
}
