/*
 * Declares a handler signature that takes the raising object and a VarEventArgs and returns
 * nothing.
 */
namespace QuickCalc
{
	public delegate void VarDescriptionChangedEvent(object source, VarEventArgs e);
}
