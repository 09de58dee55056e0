/*
 * Lists three kinds, numbered 0 to 2, visible only inside their own assembly.
 */
namespace QuickCalc
{
	internal enum ElementType
	{
		Element,
		ElementPosition,
		Position
	}
}
