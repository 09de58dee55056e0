/*
 * Declares the LogEvent delegate, taking a source and MyEventArgs.
 */
namespace QCDBIO
{
    public delegate void LogEvent(object source, MyEventArgs e);
}
