/*
 * Lists four owner kinds a description can belong to, numbered 0 to 3.
 */
namespace QCDatabase.Entities
{
	public enum DescriptionParent
	{
		Project,
		Element,
		Position,
		ElementHasPosition
	}
}
