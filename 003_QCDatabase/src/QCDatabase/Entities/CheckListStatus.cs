/*
 * Lists three checklist states, with Open as the enum's default zero value.
 */
namespace QCDatabase.Entities
{
	public enum CheckListStatus
	{
		Open,
		Irrelevant,
		Closed
	}
}
