/*
 * Declares a void handler signature that takes the raising object and a VarEventArgs argument.
 */
namespace QuickCalc
{
	public delegate void VarDoubleClickEvent(object source, VarEventArgs e);
}
