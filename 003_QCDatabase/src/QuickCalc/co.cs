/*
 * Declares a void handler signature that takes the source object and its VarEventArgs.
 */
namespace QuickCalc
{
	public delegate void VarRenamedEvent(object source, VarEventArgs e);
}
