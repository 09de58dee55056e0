/*
 * Lists two public modes, Project and Element, numbered 0 and 1 in order.
 */
namespace QuickCalc
{
	public enum VarMode
	{
		Project,
		Element
	}
}
