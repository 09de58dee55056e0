using System.Collections.Generic;
using System.Data;
using System.Linq;
using QuickCalc;

namespace QCLegacy
{
	/// <summary>
	/// Position of an element, stored in one row of KELEPOS (project) or ELEPOS (catalogue). The
	/// average wage (LO) is kept apart; the other price parts of LegacyGlobals.Prices are kept by
	/// their code with the addition (surcharge) group that applies to them.
	/// </summary>
	public abstract class Position
	{
		internal DB DB;
		internal double _RecID;
		internal double _ElementID;
		internal string _ElementTyp = "";
		internal Element _ParentElement;
		internal string _LBPosNumber = "";
		internal string _BuildingStep = "";
		internal double _Factor;
		internal string _FactorString = "";
		internal double _WageAvarage;
		internal string _AddWageAverage = "";
		internal double _PriceTotalProject;
		private readonly Dictionary<string, double> _Prices = new Dictionary<string, double>();
		private readonly Dictionary<string, string> _Additions = new Dictionary<string, string>();

		public abstract bool IsConstrained { get; }
		public abstract int UsageCount { get; }
		public abstract bool ReadData(DataRow posRow = null);
		public abstract bool CommitData(bool notify = true);
		public abstract Position Duplicate(double newElePosID = -1, Element newParent = null);
		public abstract bool CopyPropertiesFrom(Position pos);
		internal abstract void CalculatePriceTotalProject();

		public bool IsNewDataRow { get; internal set; }

		public bool IsDirty { get; internal set; }

		public DataRow PositionRow { get; internal set; }

		public double RecID
		{
			get { return _RecID; }
		}

		public Element ParentElement
		{
			get { return _ParentElement; }
		}

		public string LBPosNumber
		{
			get { return _LBPosNumber; }
			set { _LBPosNumber = value; IsDirty = true; }
		}

		public string BuildingStep
		{
			get { return _BuildingStep; }
			set { _BuildingStep = value; IsDirty = true; }
		}

		public double SumPriceWagesInclAdditions
		{
			get { return SumPriceInclAdditions("FLO"); }
		}

		public double SumPriceOtherInclAdditions
		{
			get { return SumPriceInclAdditions("SO"); }
		}

		/// <summary>
		/// Sums the price parts whose code starts with the prefix, each raised by its addition
		/// as the owning project (or the catalogue's project) defines it.
		/// </summary>
		private double SumPriceInclAdditions(string codePrefix)
		{
			Project proj = ParentElement is RootElement ? (ParentElement as RootElement).RootElementCatalogue.RootProject : ParentElement.ProjectVersion.Project;
			return _Prices.Where(p => p.Key.StartsWith(codePrefix)).Sum(p => p.Value * proj.GetAdditionMultiplicator(_Additions[p.Key]));
		}

		private static IEnumerable<string> PriceCodes
		{
			get { return LegacyGlobals.Prices.Values.Where(code => code != "LO"); }
		}

		/// <summary>
		/// Null columns keep the current value.
		/// </summary>
		internal bool ReadGeneralData(DataRow posRow)
		{
			_LBPosNumber = posRow["POS_NR"].ToString();
			if (!posRow.IsNull("POS_BAUSTUFE"))
				_BuildingStep = posRow["POS_BAUSTUFE"].ToString();
			if (!posRow.IsNull("POS_MENGE"))
				_Factor = (double)posRow["POS_MENGE"];
			if (!posRow.IsNull("POS_MECALC"))
				_FactorString = posRow["POS_MECALC"].ToString();
			if (!posRow.IsNull("POS_MIN_LO"))
				_WageAvarage = (double)posRow["POS_MIN_LO"];
			if (!posRow.IsNull("POS_KGRP_LO"))
				_AddWageAverage = posRow["POS_KGRP_LO"].ToString();
			if (!posRow.IsNull("POS_MINPREIS_PROJEKT"))
				_PriceTotalProject = (double)posRow["POS_MINPREIS_PROJEKT"];

			foreach (string code in PriceCodes)
			{
				_Prices[code] = posRow.IsNull("POS_MIN_" + code) ? 0.0 : (double)posRow["POS_MIN_" + code];
				_Additions[code] = posRow["POS_KGRP_" + code].ToString();
			}

			IsDirty = false;
			return true;
		}

		/// <summary>
		/// The project price is calculated again before it is written.
		/// </summary>
		internal bool CommitGeneralData(DataRow posRow)
		{
			posRow["POS_NR"] = _LBPosNumber;
			posRow["POS_BAUSTUFE"] = _BuildingStep;
			posRow["POS_MENGE"] = _Factor;
			posRow["POS_MECALC"] = _FactorString;
			posRow["POS_MIN_LO"] = _WageAvarage;
			posRow["POS_KGRP_LO"] = _AddWageAverage;

			foreach (string code in PriceCodes.Where(c => _Prices.ContainsKey(c)))
			{
				posRow["POS_MIN_" + code] = _Prices[code];
				posRow["POS_KGRP_" + code] = _Additions[code];
			}

			CalculatePriceTotalProject();
			posRow["POS_MINPREIS_PROJEKT"] = _PriceTotalProject;

			IsDirty = false;
			return true;
		}
	}
}
