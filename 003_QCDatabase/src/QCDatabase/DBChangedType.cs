/*
 * Lists three database change kinds, numbered 0 to 2 in declared order.
 */
namespace QCDatabase
{
	public enum DBChangedType
	{
		ProjectChanged,
		DataSaved,
		PositionEditModeChanged
	}
}
