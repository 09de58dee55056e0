/*
 * Base for an object that mirrors one element row. Subclasses handle their own key columns and
 * child lists, while ReadGeneralData and CommitGeneralData copy the four columns both row kinds
 * share. Editable setters mark the object dirty and both transfers clear the flag. Positions and
 * Descriptions are filled lazily by the abstract loaders on first read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using QuickCalc;

namespace QCLegacy
{
	/// <summary>
	/// Element stored in one row of KELEMENTE (project) or ELEMENTE (catalogue). The subclasses
	/// know the row's key; this class holds the values both rows share. Positions and descriptions
	/// are loaded on first use.
	/// </summary>
	public abstract class Element : INotifyPropertyChanged
	{
		internal DB DB;
		internal double _ElementID;
		internal string _ElementTyp = "";
		internal ProjectVersion _ProjectVersion;
		internal double _Factor;
		internal string _FactorString = "";
		internal string _GroupNumber = "";
		internal bool _DocumentationNeedsUpdate;
		internal List<Description> _AllDescriptions;
		/// <summary>
		/// Null means not loaded yet; an empty list means loaded with no positions.
		/// </summary>
		private List<Position> _Positions;

		public event PropertyChangedEventHandler PropertyChanged;

		public abstract bool IsConstrained { get; }
		public abstract bool ReadData(DataRow eleRow = null);
		public abstract bool CommitData(bool notify = true);
		public abstract Element Duplicate(bool recursive = true, double newEleID = -1);
		public abstract void GetPositions(bool notify);
		public abstract bool DeletePosition(Position pos, bool updateSortOrder = true);
		public abstract void GetDescriptions();
		public abstract bool DeleteDescription(Description desc);

		public bool IsNewDataRow { get; internal set; }

		public bool IsDirty { get; internal set; }

		public DataRow ElementRow { get; internal set; }

		public double ElementID
		{
			get { return _ElementID; }
		}

		public string ElementTyp
		{
			get { return _ElementTyp; }
		}

		public ProjectVersion ProjectVersion
		{
			get { return _ProjectVersion; }
		}

		public string GroupNumber
		{
			get { return _GroupNumber; }
			// Marks the object dirty even when the new value equals the old one; in this class
			// only the two row transfers clear the flag.
			set { _GroupNumber = value; IsDirty = true; }
		}

		public bool DocumentationNeedsUpdate
		{
			get { return _DocumentationNeedsUpdate; }
			set { _DocumentationNeedsUpdate = value; IsDirty = true; }
		}

		public List<Position> Positions
		{
			get
			{
				// The getter returns whatever GetPositions leaves in _Positions, so an
				// implementation that does not assign Positions makes it return null and load
				// again on the next read.
				if (_Positions == null)
					GetPositions(false);
				return _Positions;
			}
			internal set { _Positions = value; }
		}

		public List<Description> Descriptions
		{
			get
			{
				// _AllDescriptions is internal so GetDescriptions can fill it directly; if it
				// stays null, the getter returns null and calls the loader again next time.
				if (_AllDescriptions == null)
					GetDescriptions();
				return _AllDescriptions;
			}
		}

		/// <summary>
		/// Whether the element is constrained follows from its positions.
		/// </summary>
		internal virtual void NotifyPositionsChange()
		{
			OnPropertyChanged("IsConstrained");
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Null columns keep the current value.
		/// </summary>
		internal bool ReadGeneralData(DataRow eleRow)
		{
			// Each column is copied only when it is not DBNull. A row with a null ELE_FAKTOR
			// leaves _Factor as it was, for example 0 on a new object, and the other three columns
			// behave the same way.
			if (!eleRow.IsNull("ELE_FAKTOR"))
				_Factor = (double)eleRow["ELE_FAKTOR"];
			if (!eleRow.IsNull("ELE_MECALC"))
				_FactorString = eleRow["ELE_MECALC"].ToString();
			if (!eleRow.IsNull("ELE_GRUPPE"))
				_GroupNumber = eleRow["ELE_GRUPPE"].ToString();
			if (!eleRow.IsNull("ELE_TB_UPDATE"))
				_DocumentationNeedsUpdate = (bool)eleRow["ELE_TB_UPDATE"];

			// The flag is cleared even when no column was copied.
			IsDirty = false;
			return true;
		}

		internal bool CommitGeneralData(DataRow eleRow)
		{
			// All four values are written unconditionally, so a column that was DBNull on read is
			// stored back with the object's value, for example an empty string for ELE_GRUPPE.
			eleRow["ELE_FAKTOR"] = _Factor;
			eleRow["ELE_MECALC"] = _FactorString;
			eleRow["ELE_GRUPPE"] = _GroupNumber;
			eleRow["ELE_TB_UPDATE"] = _DocumentationNeedsUpdate;

			IsDirty = false;
			return true;
		}
	}
}
