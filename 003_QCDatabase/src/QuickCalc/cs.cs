/*
 * Declares a handler signature that takes the event source and a VarEventArgs and returns nothing.
 */
namespace QuickCalc
{
	public delegate void VarSelectionChangedEvent(object source, VarEventArgs e);
}
