/*
 * Declares progress delegates taking a source object and InitProgressArgs.
 */
namespace QCDBIO
{

    public delegate void InitProgress(object source, InitProgressArgs e);

    public delegate void StepProgress(object source, InitProgressArgs e);

}
