/*
 * Lists five project kinds, with Project as the enum's default zero value.
 */
namespace QCDatabase.Entities
{
	public enum ProjectTypes
	{
		Project,
		Preset,
		Catalogue,
		GeneralData,
		Clipboard
	}
}
