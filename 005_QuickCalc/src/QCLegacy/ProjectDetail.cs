using QCLegacy.QuickCalcABKDB;

namespace QCLegacy
{
	/// <summary>
	/// Detail of a project (variable, unit, addition, building step ... by DetailType), stored in
	/// one VAPRKW row keyed by the project, the type (ART) and the ID (KWID). A locked detail has
	/// FEHLSTAT "L".
	/// </summary>
	public class ProjectDetail
	{
		internal ABKData.VAPRKWRow _ProjectDetailRow;

		/// <summary>
		/// Loads the stored row if one exists; otherwise the detail stays new until CommitData.
		/// </summary>
		public ProjectDetail(Project prj, string type, string id)
		{
			Project = prj;
			Type = type;
			ID = id;
			_ProjectDetailRow = prj.DB.GetProjectDetailRow(prj, type, id);
			IsNewDataRow = _ProjectDetailRow == null;
			if (!IsNewDataRow)
				ReadData();
		}

		public ProjectDetail(Project prj, ABKData.VAPRKWRow detailRow)
		{
			Project = prj;
			Type = detailRow.ART;
			ID = detailRow.KWID;
			_ProjectDetailRow = detailRow;
			ReadData();
		}

		public Project Project { get; private set; }

		public string Type { get; private set; }

		public string ID { get; private set; }

		public bool IsNewDataRow { get; private set; }

		public string Description { get; set; }

		public string Group { get; set; }

		public string Unit { get; set; }

		public double IsValue { get; set; }

		public bool IsLocked { get; set; }

		private void ReadData()
		{
			Description = _ProjectDetailRow.IsKWBEZNull() ? "" : _ProjectDetailRow.KWBEZ;
			Group = _ProjectDetailRow.IsNull("KWGRUPPE") ? "" : _ProjectDetailRow.KWGRUPPE;
			Unit = _ProjectDetailRow.IsNull("EH") ? "" : _ProjectDetailRow.EH;
			IsValue = _ProjectDetailRow.IsMENGEISTNull() ? 0.0 : _ProjectDetailRow.MENGEIST;
			IsLocked = !_ProjectDetailRow.IsNull("FEHLSTAT") && _ProjectDetailRow.FEHLSTAT == "L";
		}

		public bool CommitData()
		{
			if (IsNewDataRow)
			{
				_ProjectDetailRow = Project.DB.CreateNewProjectDetailRow(Project, Type, ID);
				if (_ProjectDetailRow == null)
					return false;
				IsNewDataRow = false;
			}

			_ProjectDetailRow.KWBEZ = Description;
			_ProjectDetailRow.KWGRUPPE = Group;
			_ProjectDetailRow.EH = Unit;
			_ProjectDetailRow.MENGEIST = IsValue;
			_ProjectDetailRow.FEHLSTAT = IsLocked ? "L" : "";

			return Project.DB.SaveProjectDetailRow(_ProjectDetailRow);
		}
	}
}
