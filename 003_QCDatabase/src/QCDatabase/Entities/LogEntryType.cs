/*
 * Lists three log entry kinds, numbered 0 to 2 in declared order.
 */
namespace QCDatabase.Entities
{
	public enum LogEntryType
	{
		Entry_Delete,
		Entry_Add,
		Entry_Modify
	}
}
