/*
 * Represents one calculation position of a project element, backed by a KELEPOS row. It caches the
 * typed row in _posRow and identifies it by the element key plus a record ID. Constructors take
 * the key from a parent element or, without one, from the row's own columns. CommitData saves the
 * row and asks the parent element to raise its change notifications. Duplicate, the factor and the
 * project price total draw on the parent element's version and project.
 */
using QCLegacy.QuickCalcABKDB;
using QCLegacy.QuickCalcABKDB.ABKDataTableAdapters;
using QuickCalcABKDBExtensions;
using System;
using System.Data;
using System.Linq;
using static QCLegacy.QuickCalcABKDB.ABKData;
using QCLegacy;

namespace QuickCalc
{
	public class ProjectElementPosition : Position
	{
		private string _prjVersionName;
		private string _prjNumber;
		private string _avaNumber;
		/// <summary>
		/// The typed row used by ReadData and CommitData. When it is null, CommitData creates a new
		/// row.
		/// </summary>
		private KELEPOSRow _posRow;

		/// <summary>
		/// With isNew set, no lookup is made and the first CommitData creates the row.
		/// </summary>
		public ProjectElementPosition(ProjectElement prjElement, double elePosID, bool isNew = false)
		{
			DB = prjElement.ProjectVersion.Project.DB;

			_RecID = elePosID;
			_prjVersionName = prjElement.ProjectVersion.Name;
			_prjNumber = prjElement.ProjectVersion.Project.ProjectNumber;
            _avaNumber = prjElement.ProjectVersion.Project.AvaNumber;
            _ElementID = prjElement.ElementID;
			_ElementTyp = prjElement.ElementTyp;
			_ParentElement = prjElement;

			if (isNew)
			{
				IsNewDataRow = true;
			}
			else
			{
				DataRow posRow = DB.GetProjectElementPositionRow(prjElement, elePosID);

				if (posRow != null)
				{
					_posRow = posRow as KELEPOSRow;
					IsNewDataRow = false;
					ReadData();
				}
				else
				{
					IsNewDataRow = true;
				}
			}
		}

		public ProjectElementPosition(ProjectElement prjElement, KELEPOSRow prjElementPositionRow)
		{
			DB = prjElement.ProjectVersion.Project.DB;

			_prjVersionName = prjElement.ProjectVersion.Name;
			_prjNumber = prjElement.ProjectVersion.Project.ProjectNumber;
			_avaNumber = prjElement.ProjectVersion.Project.AvaNumber;
			_ElementID = prjElement.ElementID;
			_ElementTyp = prjElement.ElementTyp;
			this.PositionRow = prjElementPositionRow;
			_posRow = prjElementPositionRow;
			_ParentElement = prjElement;

			if (prjElementPositionRow != null)
			{
				_RecID = prjElementPositionRow.POS_RECID;

				ReadData(prjElementPositionRow);
			}
		}

		/// <summary>
		/// With no parent element, the key is read from the row's own columns and ParentElement
		/// stays null.
		/// </summary>
		public ProjectElementPosition(DB db, KELEPOSRow prjElementPositionRow)
		{
			DB = db;

			_posRow = prjElementPositionRow;
			PositionRow = prjElementPositionRow;
			_ParentElement = null;

			_prjVersionName = _posRow.KEVERSION;
			_prjNumber = _posRow.PROJNR;
			_avaNumber = _posRow.AVANR;
			_ElementID = _posRow.ELE_ID;
			_ElementTyp = _posRow.ELE_TYP;

			if (_posRow != null)
			{
				_RecID = _posRow.POS_RECID;
				ReadData(_posRow);
			}
		}

        public ProjectElementPosition()
        {
        }

        /// <summary>
        /// Returns false when constraints are off. With a row, the decision comes from the row's
        /// IsConstrained extension. Without one, the result is true when no constraint matches the
        /// building step and group.
        /// </summary>
        public override bool IsConstrained
		{
			get
			{
				if (!ParentElement.ProjectVersion.Project.ConstraintsActive)
				{
					return false;
				}

				if (PositionRow != null)
				{
					KELEPOSRow kpr = PositionRow as KELEPOSRow;
					return kpr.IsConstrained();
				}
				else
				{
					Constraint cnstr;
					cnstr = ParentElement.ProjectVersion.Project.Constraints.FirstOrDefault(c => c.BuildingStep == BuildingStep && c.Group == ParentElement.GroupNumber);
					return (cnstr == null);
				}
			}
		}

		public override int UsageCount
		{
			get
			{
				int use;
				// Counts positions in the whole version with the same LBPosNumber, including this
				// one. For example, a number used twice gives 2.
				use = ((ProjectElement)ParentElement).ProjectVersion.AllPositions.Count(p => p.LBPosNumber == LBPosNumber);
				return use;
			}
		}

		/// <summary>
		/// reads position data from a position data row 
		/// if posRow is null re reads position data from DB
		/// </summary>
		/// <param name="posRow"></param>
		/// <returns></returns>
		public override bool ReadData(DataRow posRow = null)
		{
			// The row is chosen in this order: the argument, then the cached row, then a database
			// lookup by parent and record ID.
			if (posRow == null)
			{
				if (_posRow == null)
				{
					posRow = DB.GetProjectElementPositionRow(ParentElement as ProjectElement, RecID);
				}
				else
				{
					posRow = _posRow;
				}
			}

			ReadGeneralData(posRow);

			return true;
		}

		public override bool CommitData(bool notify = true)
		{
			// A missing cached row is also treated as new, so the record is created under the
			// current record ID.
			if (IsNewDataRow || _posRow == null)
			{
				// new record must be created
				_posRow = DB.CreateNewProjectElementPositionRow(_ParentElement as ProjectElement, this._RecID);

				if (_posRow == null)
				{
					Globals.TheInstance.SendTraceMsg("Error creating new RootElementPositionRow");
					return false;
				}

				IsNewDataRow = false;
			}

			CommitGeneralData(_posRow);

			bool retval = DB.SaveProjectElementPositionRow(_posRow);

			// The parent is notified only after a successful save, and only when notify is true.
			if (retval && _ParentElement != null && notify)
			{
				_ParentElement.NotifyPositionsChange();
			}

			return retval;
		}

		internal override void CalculatePriceTotalProject()
		{
			// The total is reset first and stays 0 without a parent. For example, a wage average
			// of 2, an average wage of 50 and a multiplicator of 1.2 add 120 before the other and
			// wage sums.
			_PriceTotalProject = 0;

			if (ParentElement != null)
			{
                Project proj = ((ProjectElement)ParentElement).ProjectVersion.Project;
				_PriceTotalProject += this._WageAvarage * ((ProjectElement)ParentElement).ProjectVersion.AverageWage * proj.GetAdditionMultiplicator(this._AddWageAverage);
				_PriceTotalProject += this.SumPriceOtherInclAdditions;

				_PriceTotalProject += this.SumPriceWagesInclAdditions;
			}
		}

		/// <summary>
		/// Recalculates the factor if there is a factor formula set.
		/// </summary>
		public void RecalculateFactor()
		{
			if (string.IsNullOrEmpty(this._FactorString))
			{
				return;
			}

			// The raw formula is evaluated without variable preprocessing. The result is committed
			// with notification only when it changed.
			double newFactor = RpnCalc.Calculate(this._FactorString);

			if (newFactor != this._Factor)
			{
				this._Factor = newFactor;
				this.CommitData(true);
			}
		}

		public override Position Duplicate(double newElePosID = -1, Element newParent = null)
		{
			if(newParent == null)
            {
				newParent = ParentElement;
            }

			// A -1 ID is replaced by the parent's last record ID. The copy is then stored 100
			// above it, so a last ID of 300 gives 400. An explicit 500 gives 600.
			if (newElePosID == -1)
			{
				newElePosID = DB.GetLastProjectElementPositionRecID(newParent as ProjectElement);
			}

			// The target element is flagged for documentation update and committed before the copy
			// is made.
			newParent.DocumentationNeedsUpdate = true;
			newParent.CommitData(false);
			return DB.DuplicateProjectElementPosition(this, newElePosID + 100, newParent as ProjectElement);
		}

		public override bool CopyPropertiesFrom(Position pos)
		{
			return DB.CopyProjectElementPositionValues(pos as ProjectElementPosition, this);
		}
	}
}
