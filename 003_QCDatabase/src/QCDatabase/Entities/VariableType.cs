/*
 * Lists two variable scopes, Project and Element, numbered 0 and 1.
 */
namespace QCDatabase.Entities
{
	public enum VariableType
	{
		Project,
		Element
	}
}
