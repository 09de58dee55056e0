/*
 * Declares the change-notification contract shared with QCCurrentData: the DataChanged and
 * RowInserted delegate signatures, the DBChangedType kinds carried in DBChangeEventArgs, and
 * IDBDataChanged for objects that take those arguments directly.
 */
using System;
using System.ComponentModel;

namespace QCDatabase {
    //25.10.2023 für CurrentCatalogue-Updates im neuen Dialog
	public delegate void DataChanged(Object source, DBChangeEventArgs e);
	public delegate void RowInserted(object sender, CollectionChangeEventArgs e);

	#region enumerated types
	public enum DBChangedType 
	{
        ProjectChanged,
        DataSaved,
        RefreshAll,

        PositionArrangementChanged,

		NoChange    = 0x0000,
		RowInserted = 0x0001,
		RowChanged  = 0x0002,
        RowDeleted  = 0x0004,

		/// <summary>
		/// RowCommit is 0x000F, so it covers the RowInserted, RowChanged and RowDeleted bits plus
		/// one more.
		/// </summary>
		RowCommit   = 0x000F,

		EleRelChange   = 0x0100,
		EleChange      = 0x0200,
		EleDelete      = 0x0400,

		PosRelChange   =  0x1000,
		PosChange      = 0x2000,
		PosDelete      = 0x4000,

        PositionEditModeChanged,
	}
    #endregion

	public interface IDBDataChanged 
	{
		void DBDataChanged(  DBChangeEventArgs e );
	}
}
