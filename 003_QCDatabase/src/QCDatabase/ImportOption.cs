/*
 * Lists three import conflict choices, with DBWins as the default zero value.
 */
namespace QCDatabase
{
	public enum ImportOption
	{
		DBWins,
		ExternalWins,
		ClearBeforeImport
	}
}
