/*
 * Lists two import and export table choices, numbered 0 and 1 in order.
 */
namespace QCDatabase
{
	public enum QCImport_Export_Tables
	{
		PositionClassifications,
		CheckListItems
	}
}
