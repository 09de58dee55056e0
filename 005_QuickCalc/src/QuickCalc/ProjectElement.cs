/*
 * Represents one element inside a project version, backed by a KELEMENTE data row and identified
 * by project number, AvaNumber, version name, element type and element ID. ReadData fills the
 * object from that row, and CommitData writes it back. On the first commit, CommitData creates the
 * row and then loads the element's positions and descriptions from the row's child KELEPOS and
 * KELETB rows. Operations that change positions or the factor finish with CommitData(false), which
 * saves the element row without notifying. Changes are passed to the owning ProjectVersion through
 * NotifyElementsChanged.
 */
using QCLegacy.QuickCalcABKDB.ABKDataTableAdapters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using static QCLegacy.QuickCalcABKDB.ABKData;
using QCLegacy.QuickCalcABKDB;
using QuickCalcABKDBExtensions;
using QCLegacy;

namespace QuickCalc
{
	/// <summary>
	/// Element innerhalb einer Version eines Projektes
	/// </summary>
    public class ProjectElement : Element
    {
		/// <summary>
		/// Together with element type and ID, these three values form the key that ReadData and
		/// CommitData use to look up the row.
		/// </summary>
		private string _prjVersionName;
		private string _prjNumber;
		private string _avaNumber;
		private double _RootElementID;
		private string _RootCatalogueID = "";

		/// <summary>
		/// Loads by key. If no row exists, IsNewDataRow stays true and the first CommitData creates
		/// the record. ElementRow is not assigned here.
		/// </summary>
		public ProjectElement(ProjectVersion prjVersion, string eleTyp, double eleID)
		{
			_ProjectVersion = prjVersion;
			_ElementID = eleID;
			_ElementTyp = eleTyp;
			_prjVersionName = prjVersion.Name;
			_prjNumber = prjVersion.Project.ProjectNumber;
			_avaNumber = prjVersion.Project.AvaNumber;
			DB = prjVersion.Project.DB;

			DataRow eleRow = DB.GetProjectElementRow(prjVersion, eleTyp, eleID);

			if (eleRow != null)
			{
				IsNewDataRow = false;
				ReadData();
			}
			else
			{
				IsNewDataRow = true;
			}
		}

		/// <summary>
		/// Builds from an already loaded row. Setting ElementRow lets GetPositions and
		/// GetDescriptions walk the row's children. With a null row, ID and type stay unset.
		/// </summary>
		public ProjectElement(ProjectVersion prjVersion, KELEMENTERow prjElementRow)
		{
			_ProjectVersion = prjVersion;
			_prjVersionName = prjVersion.Name;
			_prjNumber = prjVersion.Project.ProjectNumber;
			_avaNumber = prjVersion.Project.AvaNumber;
			this.ElementRow = prjElementRow;
			DB = prjVersion.Project.DB;

			if (prjElementRow != null)
			{
				_ElementID = prjElementRow.ELE_ID;
				_ElementTyp = prjElementRow.ELE_TYP;
				ReadData(prjElementRow);
			}
		}

		public ProjectElement(DB db, KELEMENTERow prjElementRow)
		{
			// Rebuilds the owning version from the row's parent KEVERSION row instead of taking it
			// as an argument.
			_ProjectVersion = new ProjectVersion(db, prjElementRow.KEVERSIONRowParent);
			_prjVersionName = _ProjectVersion.Name;
			_prjNumber = _ProjectVersion.Project.ProjectNumber;
			_avaNumber = _ProjectVersion.Project.AvaNumber;
			this.ElementRow = prjElementRow;
			this.DB = db;

			if (prjElementRow != null)
			{
				_ElementID = prjElementRow.ELE_ID;
				_ElementTyp = prjElementRow.ELE_TYP;
				ReadData(prjElementRow);
			}
		}

		public ProjectVersion ProjectVersion
		{
			get
			{
				return _ProjectVersion;
			}
		}

		public string RootCatalogueID
		{
			get
			{
				return _RootCatalogueID;
			}
			set
			{
				_RootCatalogueID = value;
				// Any change marks the element dirty. The value reaches the database only on the
				// next CommitData.
				IsDirty = true;
			}
		}

		public double RootElementID
		{
			get
			{
				return _RootElementID;
			}
			set
			{
				_RootElementID = value;
				IsDirty = true;
			}
		}

		/// <summary>
		/// True only when every position is constrained. An element with no positions gives 0 == 0
		/// and so counts as constrained.
		/// </summary>
		public override bool IsConstrained
		{
			get
			{
				var validPositions = this.Positions.Where(p => p.IsConstrained);
				return validPositions.Count() == this.Positions.Count;
			}
		}

		/// <summary>
		/// With no row passed, the row is fetched by the stored key. Null ELE_STAMMKATID or
		/// ELE_STAMMID columns leave the current field values unchanged.
		/// </summary>
		public override bool ReadData(DataRow eleRow = null)
		{
			if (eleRow == null)
			{
				eleRow = DB.GetProjectElementRow(_prjNumber, _avaNumber, _prjVersionName, ElementTyp, ElementID);
			}

			ReadGeneralData(eleRow);
			if (!eleRow.IsNull("ELE_STAMMKATID"))
				_RootCatalogueID = eleRow["ELE_STAMMKATID"].ToString();

			if (!eleRow.IsNull("ELE_STAMMID"))
				_RootElementID = (double)eleRow["ELE_STAMMID"];


			return true;
		}

		/// <summary>
		/// For a new element, the row is created first and positions and descriptions are loaded
		/// from it. Either way, general data is written, then the root IDs, and the row is saved.
		/// The save result is the return value.
		/// </summary>
		public override bool CommitData(bool notify = true)
		{
			DataRow row = null;

			if (IsNewDataRow)
			{
				// new record must be created
				row = DB.CreateNewProjectElementRow(_prjNumber, _avaNumber, _prjVersionName, ElementTyp, ElementID);

				if (row == null)
				{
					Globals.TheInstance.SendTraceMsg("Error creating new ProjectElementRow");
					return false;
				}

				this.ElementRow = row as KELEMENTERow;

				GetPositions(true);
				GetDescriptions();

				IsNewDataRow = false;
			}
			else
			{
				row = DB.GetProjectElementRow(_prjNumber, _avaNumber, _prjVersionName, ElementTyp, ElementID);
			}

			// If writing the general data fails, nothing is saved and the version is not notified.
			if (!CommitGeneralData(row))
			{
				return false;
			}
			else
			{
				row["ELE_STAMMKATID"] = _RootCatalogueID;
				row["ELE_STAMMID"] = _RootElementID;

				// The version is notified before the save call, and only when a version exists and
				// notify is true.
				if (this.ProjectVersion != null & notify)
				{
					this.ProjectVersion.NotifyElementsChanged();
				}

				return DB.SaveProjectElementRow(row as KELEMENTERow);
			}
		}

		/// <summary>
		/// Raises PriceTotalProject and Positions change events and forwards the change to the
		/// owning version, so version-level totals can refresh.
		/// </summary>
		internal override void NotifyPositionsChange()
		{
			base.NotifyPositionsChange();
			this.OnPropertyChanged("PriceTotalProject");
			this.OnPropertyChanged("Positions");

			if (_ProjectVersion != null)
			{
				_ProjectVersion.NotifyElementsChanged();
			}
		}

		/// <summary>
		/// The database copy is made in the same version. Positions are passed -1, so each gets a
		/// record ID numbered after the new element's current last one. Descriptions keep their own
		/// IDs because a parent is given.
		/// </summary>
		public override Element Duplicate(bool recursive = true, double newEleID = -1)
		{
			Element eleNew = DB.DuplicateProjectElement(this, newEleID, null);

			if (eleNew != null )
			{
				foreach( var pos in Positions )
				{
					eleNew.Positions.Add(pos.Duplicate(-1, eleNew));

				}

				foreach(var desc in Descriptions)
				{
					eleNew.Descriptions.Add(desc.Duplicate(null, eleNew));
				}
				this._ProjectVersion.Elements.Add(eleNew);
			}

			return eleNew;
		}

		/// <summary>
		/// With newPrjVersion set, the copy goes into that version. Otherwise it goes into this
		/// element's version. The copy reloads its positions first, then its children are added,
		/// and finally it is committed without notification and with DocumentationNeedsUpdate
		/// cleared.
		/// </summary>
		public Element Duplicate(bool recursive = true, double newEleID = -1, ProjectVersion newPrjVersion = null)
		{
			Element eleNew = DB.DuplicateProjectElement(this, newEleID, newPrjVersion);

			if (eleNew != null)
			{
				eleNew.GetPositions(false); 
				foreach (var pos in Positions)
				{
					eleNew.Positions.Add(pos.Duplicate(-1, eleNew));

				}

				foreach (var desc in Descriptions)
				{
					eleNew.Descriptions.Add(desc.Duplicate(null, eleNew));
				}
				if (newPrjVersion == null)
                {
					this._ProjectVersion.Elements.Add(eleNew);
				}
                else
                {
					newPrjVersion.Elements.Add(eleNew);
                }
				eleNew.DocumentationNeedsUpdate = false;
				eleNew.CommitData(false);
			}

			return eleNew;
		}

		/// <summary>
		/// Replaces the Positions list with one wrapper per child KELEPOS row of ElementRow. Throws
		/// when ElementRow is null.
		/// </summary>
		public override void GetPositions(bool notify)
		{
			if (ElementRow == null)
			{
				throw new Exception("NOT IMPLEMENTED");
			}

			Positions = new List<Position>();
			foreach (var posRow in (ElementRow as KELEMENTERow).GetKELEPOSRows())
			{
				this.Positions.Add(new ProjectElementPosition(this, posRow));
			}
		}

		/// <summary>
		/// On successful deletion, the Positions list is rebuilt from the rows, the version is
		/// notified, and the element is committed with DocumentationNeedsUpdate set. A failed
		/// deletion changes nothing and returns false.
		/// </summary>
		public override bool DeletePosition(Position pos, bool updateSortOrder = true)
		{
			var result = DB.DeleteProjectElementPosition(pos as ProjectElementPosition);
			if (result == false)
            {
				return false;
            }

            this.GetPositions(true);

            if (_ProjectVersion != null)
            {
				_ProjectVersion.NotifyElementsChanged();
			}

			DocumentationNeedsUpdate = true;
			CommitData(false);

			return true;
		}

		public ProjectElementPosition AddNewProjectElementPosition(double recID)
		{
			var posNew = DB.CreateNewProjectElementPosition(this, recID);

			DocumentationNeedsUpdate = true;
			this.CommitData(false);

			return posNew;
		}

		/// <summary>
		/// The element is marked and committed only when the copy from the root element position
		/// succeeds.
		/// </summary>
		public ProjectElementPosition AddNewProjectElementPositionFromRootElementPosition(RootElementPosition elePos)
		{
			var posNew = elePos.DuplicateInToProject(this);

			if (posNew != null)
			{
				DocumentationNeedsUpdate = true;
				this.CommitData(false);
			}

			return posNew;
		}

		/// <summary>
		/// Recalculates the factor if there is a factor formula set.
		/// </summary>
		public void RecalculateFactor()
        {
            // The formula is preprocessed against the project's variable list, converted to RPN,
            // and then evaluated. Any exception along the way produces NaN.
            if (string.IsNullOrEmpty(this._FactorString))
            {
                return;
            }

			double newFactor;
			try
			{
                newFactor = RpnCalc.Calculate(RpnCalc.InfixToRpn(RpnCalc.PreProcess(this._FactorString, this._ProjectVersion.Project.VariableList), RpnCalc.RpnOptions.DiscardPrefix | RpnCalc.RpnOptions.PreprocessVariables | RpnCalc.RpnOptions.OptimizeFactor));

            }
			catch
			{
				newFactor = double.NaN;
			}

			// A commit without notification happens only when the computed value differs from the
			// stored factor.
			if (newFactor != this._Factor)
			{
				this._Factor = newFactor;
				this.CommitData(false);
			}
		}

		public void ChangeFactorVariableName(string oldVar, string newVar)
		{
			if (!string.IsNullOrWhiteSpace(this._FactorString))
			{
                // Only placeholders of the form {name} are renamed. For example, "{A}*2" with A
                // renamed to B becomes "{B}*2".
                this._FactorString = this._FactorString.Replace("{" + oldVar + "}", "{" + newVar + "}");
                this.CommitData(true);
			}
		}

		public void ChangeFactorVariableDescription(string oldDesc, string newDesc)
		{
			// Both the "[=desc]" and "[desc]" spellings are rewritten. For example, "[Length]*2"
			// with Length renamed to Len becomes "[Len]*2".
			if (!string.IsNullOrWhiteSpace(this._FactorString))
			{
                this._FactorString = this._FactorString.Replace("[=" + oldDesc + "]", "[=" + newDesc + "]");
                this._FactorString = this._FactorString.Replace("[" + oldDesc + "]", "[" + newDesc + "]");
                this.CommitData(true);
			}
		}

		public override void GetDescriptions()
		{
			if (ElementRow == null)
			{
				throw new Exception("NOT IMPLEMENTED");
			}

			// Fills _AllDescriptions from the child KELETB rows. Throws when ElementRow is null.
			_AllDescriptions = new List<Description>();
			foreach (var pTxtRow in (ElementRow as KELEMENTERow).GetKELETBRows())
			{
				_AllDescriptions.Add(new ProjectElementDescription(this, pTxtRow));
			}
		}

		public override bool DeleteDescription(Description desc)
		{
			bool retval = DB.DeleteProjectElementDescription(desc as ProjectElementDescription);

			if(retval == true )
			{
				// The in-memory list is updated only after the database delete succeeds.
				_AllDescriptions.Remove(desc);
			}

			return retval;
		}
	}
}
