/*
 * Declares a handler signature that takes the sender and a VarEventArgs and returns void.
 */
namespace QuickCalc
{
	public delegate void VarChangedEvent(object source, VarEventArgs e);
}
