using System;
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;

using QuickCalc;


namespace QCLegacy
{
	/// <summary>
	/// global variables and methods of the (legacy) calculation system
	/// </summary>
	public class LegacyGlobals
	{
		static SimpleDictionary _SimpleDictionary;

		/// <summary>
		/// Explicit codes count down from 99 to 87; keep existing numbers unchanged because they
		/// are matched against stored values.
		/// </summary>
		public enum DetailType
		{
			Variable = 99,
			BuildingStep = 98,
			ElementGroup = 97,
			Unit = 96,
			Category = 95,
			Addition = 94,
			TextVariable = 93,
			Note = 92,
			CheckListItem = 91,
			LBGroup = 90,
			KGRPName = 89,
			FestText1Name = 88,
			FestText2Name = 87
		}

		/// <summary>
		/// The textvalue of/in detail elements if no "real" description / element is linked -> QC_Constants 625('#Reserved#') -> otherwise a list entry will occur in Description-DB
		/// </summary>
		public const string ElementDefaultDescriptionID = "#RESERVED#";

		/// <summary>
		/// Path of Project to copy when creating a new project
		/// </summary>
		public const string PresetProjectNr = @"VORLAGEN\QuickCalc";


		/// <summary>
		/// The path of the legacy DB file of the global instance 
		/// </summary>
		public static string DBFilePath { get; set; }

		/// <summary>
		/// Path of DB file (abkva.mdb) in CommonAppDataDirectory\Legacy
		/// </summary>
		public static string DefaultDBFilePath
		{
			get
			{
				// Built by plain concatenation, so the common-data directory must not end with a
				// backslash or the path gets a doubled separator.
				return Globals.TheInstance.CommonAppDataDirectory + "\\Legacy\\abkva.mdb";
			}
		}

		/// <summary>
		/// THE CURRENT DB VERSION OF THE MDB FILE FORMAT
		/// </summary>
		public static Version currentDBVersion
		{
			get
			{
				// A new instance per read, so callers cannot alter the current version; compare
				// with Version operators rather than by reference.
				return new Version(9, 3, 87);
			}
		}

		/// <summary>
		/// QBooks definitions:
		/// SO (store for prices):
		///		LO	WageAvg	<- Wages (Average)
		///		FLO	Wage	<- Wages detail1
		///		FLO1	Wage1	<- Wages detail2
		///		FLO2	Wage2	<- Wages detail3
		///		SO	Other	<- cost for rent in Acad Dev for materials
		///		SO1	Other1	<- Factor
		///		SO2	Other2	<- Mass (volume)
		///		SO3	Other3	<- Supplements
		///		SO4	Other4	<- Proportion
		/// </summary>
		public static SimpleDictionary Prices
		{
			get
			{
				// Rebuilt whenever the cache is null or empty, so clearing the returned dictionary
				// causes a fresh refill on the next read; the check is not locked, so concurrent
				// first reads may each build their own instance.
				if (_SimpleDictionary == null || _SimpleDictionary.Count == 0)
				{
					_SimpleDictionary = new SimpleDictionary();
					// Keys are the price-category names and values the stored field codes, so
					// lookups go name to code, e.g. "Wage1" gives "FLO1".
					_SimpleDictionary.Add("WageAvg", "LO");
					_SimpleDictionary.Add("Wage", "FLO");
					_SimpleDictionary.Add("Wage1", "FLO1");
					_SimpleDictionary.Add("Wage2", "FLO2");
					_SimpleDictionary.Add("Other", "SO");
					_SimpleDictionary.Add("Other1", "SO1");
					_SimpleDictionary.Add("Other2", "SO2");
					_SimpleDictionary.Add("Other3", "SO3");
					_SimpleDictionary.Add("Other4", "SO4");
				}
				return _SimpleDictionary;
			}
		}
	}
}
