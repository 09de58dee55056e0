/*
 * Keeps one catalogue element row and this in-memory element in step, using the DB object taken
 * from the catalogue. A constructor either looks the row up by catalogue, type and ID or adopts a
 * row already read. An element without a stored row stays flagged new until CommitData creates the
 * row. Positions and descriptions are loaded and deleted through matching DB calls.
 */
using System.Collections.Generic;
using System.Data;
using QCLegacy.QuickCalcABKDB;
using QuickCalc;

namespace QCLegacy
{
	/// <summary>
	/// Element of a catalogue, stored in one ELEMENTE row keyed by catalogue, type and ID.
	/// Catalogue elements have no constraints.
	/// </summary>
	public class RootElement : Element
	{
		/// <summary>
		/// Loads the stored row unless the element is new; a new element stays unsaved until
		/// CommitData creates its row.
		/// </summary>
		public RootElement(RootElementCatalogue cat, string eleTyp, double eleID, bool isNew = false)
		{
			RootElementCatalogue = cat;
			DB = cat.DB;
			_ElementTyp = eleTyp;
			_ElementID = eleID;

			// A missing row also counts as new, so a later CommitData creates the row instead of
			// looking it up.
			IsNewDataRow = isNew || DB.GetRootElementRow(cat, eleTyp, eleID) == null;
			if (!IsNewDataRow)
				ReadData();
		}

		public RootElement(RootElementCatalogue cat, ABKData.ELEMENTERow eleRow)
		{
			RootElementCatalogue = cat;
			DB = cat.DB;
			ElementRow = eleRow;
			_ElementTyp = eleRow.ELE_TYP;
			_ElementID = eleRow.ELE_ID;
			ReadData(eleRow);
		}

		public RootElementCatalogue RootElementCatalogue { get; private set; }

		public override bool IsConstrained
		{
			get { return false; }
		}

		public override bool ReadData(DataRow eleRow = null)
		{
			return ReadGeneralData(eleRow ?? DB.GetRootElementRow(RootElementCatalogue, _ElementTyp, _ElementID));
		}

		public override bool CommitData(bool notify = true)
		{
			ABKData.ELEMENTERow row;
			if (IsNewDataRow)
			{
				row = DB.CreateNewRootElemenRow(RootElementCatalogue, _ElementTyp, _ElementID);
				if (row == null)
				{
					// On failure the element stays flagged new, so a later commit tries to create
					// the row again.
					Globals.TheInstance.SendTraceMsg("Error creating new RootElementRow");
					return false;
				}
				// The created row's ID is taken over because it may differ from the requested one.
				// Clearing the flag makes later commits refetch this row.
				_ElementID = row.ELE_ID;
				IsNewDataRow = false;
			}
			else
			{
				row = DB.GetRootElementRow(RootElementCatalogue, _ElementTyp, _ElementID);
			}

			CommitGeneralData(row);
			if (notify)
				OnPropertyChanged("ElementID");

			return DB.SaveRootElementRow(row);
		}

		public override Element Duplicate(bool recursive = true, double newEleID = -1)
		{
			RootElement eleNew = DB.DuplicateRootElement(this, newEleID, null);

			// Each position and description is duplicated and attached to the new element's own
			// lists.
			if (eleNew != null && recursive)
			{
				foreach (var pos in Positions)
				{
					eleNew.Positions.Add(pos.Duplicate(-1, eleNew));
				}

				foreach (var desc in Descriptions)
				{
					eleNew.Descriptions.Add(desc.Duplicate(null, eleNew));
				}
			}

			return eleNew;
		}

		public override void GetPositions(bool notify)
		{
			Positions = DB.GetRootElementPositionList(this);
			if (notify)
				NotifyPositionsChange();
		}

		public override bool DeletePosition(Position pos, bool updateSortOrder = true)
		{
			if (!DB.DeleteRootElementPosition(pos as RootElementPosition))
				return false;

			// The list is reloaded from the database with notification instead of removing the
			// item locally.
			GetPositions(true);
			return true;
		}

		public override void GetDescriptions()
		{
			_AllDescriptions = DB.GetRootElementDescriptionList(this);
		}

		public override bool DeleteDescription(Description desc)
		{
			bool retval = DB.DeleteRootElementDescription(desc as RootElementDescription);

			// The cached list changes only when the database delete succeeded.
			if (retval)
				_AllDescriptions.Remove(desc);

			return retval;
		}
	}
}
