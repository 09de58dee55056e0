/*
 * Keeps one catalogue position in step with its ELEPOS row through DB. The constructors either
 * read an existing row or mark the position as new. CommitData creates or fetches the row, lets
 * the base class write the fields and recalculate the project price, then saves. If the save
 * succeeds and notify is set, it tells the parent element.
 */
using System.Data;
using System.Linq;
using QCLegacy.QuickCalcABKDB;
using QuickCalc;

namespace QCLegacy
{
	/// <summary>
	/// Position of a catalogue element, stored in one ELEPOS row. Catalogue positions have no
	/// constraints.
	/// </summary>
	public class RootElementPosition : Position
	{
		public RootElementPosition(RootElement element, double recID, bool isNew = false)
		{
			DB = element.DB;
			_ParentElement = element;
			_ElementID = element.ElementID;
			_ElementTyp = element.ElementTyp;
			_RecID = recID;

			// isNew forces a new row even when one exists. Otherwise a missing row makes the
			// position new, and its fields keep their defaults until CommitData.
			IsNewDataRow = isNew || DB.GetRootElementPositionRow(element, recID) == null;
			if (!IsNewDataRow)
				ReadData();
		}

		public RootElementPosition(RootElement element, ABKData.ELEPOSRow posRow)
		{
			DB = element.DB;
			_ParentElement = element;
			_ElementID = element.ElementID;
			_ElementTyp = element.ElementTyp;
			PositionRow = posRow;
			_RecID = posRow.POS_RECID;
			ReadData(posRow);
		}

		public override bool IsConstrained
		{
			get { return false; }
		}

		/// <summary>
		/// Counts the positions of the catalogue's elements with this LB position number, this one
		/// included.
		/// </summary>
		public override int UsageCount
		{
			get
			{
				var table = new ABKData.ELEPOSDataTable();
				// Fills a fresh table on every access, so each read of the count costs a database
				// query.
				DB.ABKDataBase.ABKTableAdapters.ELEPOSTableAdapter.FillByCatalogueWithoutBaseElement(table, ((RootElement)ParentElement).RootElementCatalogue.ID);
				return table.Count(p => p.POS_NR == LBPosNumber);
			}
		}

		public override bool ReadData(DataRow posRow = null)
		{
			return ReadGeneralData(posRow ?? DB.GetRootElementPositionRow((RootElement)ParentElement, RecID));
		}

		public override bool CommitData(bool notify = true)
		{
			ABKData.ELEPOSRow row;
			if (IsNewDataRow)
			{
				row = DB.CreateNewRootElementPositionRow((RootElement)ParentElement, _RecID);
				if (row == null)
				{
					Globals.TheInstance.SendTraceMsg("Error creating new RootElementPositionRow");
					return false;
				}
				// The record ID is taken from the created row, so later lookups by RecID find that
				// row.
				_RecID = row.POS_RECID;
				IsNewDataRow = false;
			}
			else
			{
				row = DB.GetRootElementPositionRow((RootElement)ParentElement, RecID);
			}

			// Also recalculates _PriceTotalProject before writing POS_MINPREIS_PROJEKT.
			CommitGeneralData(row);
			bool retval = DB.SaveRootElementPositionRow(row);

			if (retval && notify)
				ParentElement.NotifyPositionsChange();

			return retval;
		}

		/// <summary>
		/// The catalogue's average wage is the BML of its project's version.
		/// </summary>
		internal override void CalculatePriceTotalProject()
		{
			Project proj = ((RootElement)ParentElement).RootElementCatalogue.RootProject;
			// With no version row, FirstOrDefault gives 0, so the average wage share adds nothing.
			// Example: _WageAvarage 2, BML 30 and multiplier 1.1 give 66, plus the two price sums.
			double averageWage = DB.GetProjectVersionRows(proj).Select(v => v.BML).FirstOrDefault();
			_PriceTotalProject = _WageAvarage * averageWage * proj.GetAdditionMultiplicator(_AddWageAverage) + SumPriceOtherInclAdditions + SumPriceWagesInclAdditions;
		}

		/// <summary>
		/// -1 places the copy 100 above the last record ID of the target element.
		/// </summary>
		public override Position Duplicate(double newElePosID = -1, Element newParent = null)
		{
			RootElement parent = (RootElement)(newParent ?? ParentElement);
			if (newElePosID == -1)
			{
				// Example: if the highest record ID is 300, the copy gets 400.
				newElePosID = DB.GetRootElementMaxPosRecID(parent) + 100;
			}

			return DB.DuplicateRootElementPosition(this, newElePosID, parent);
		}

		public override bool CopyPropertiesFrom(Position pos)
		{
			return DB.CopyRootElementPositionValues(pos as RootElementPosition, this);
		}

		public ProjectElementPosition DuplicateInToProject(ProjectElement ele)
		{
			return DB.DuplicateRootElementPositionIntoProject(this, ele);
		}
	}
}
