/*
 * Two choices for a part replacement: only the selected link, or every occurrence.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public enum ReplacePartOptionsEnum
	{
		ReplaceSelectedLinkOnly,
		ReplaceAllOccurences
	}
}
