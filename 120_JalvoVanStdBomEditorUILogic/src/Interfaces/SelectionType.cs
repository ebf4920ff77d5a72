/*
 * Says whether a selection is added to the existing one or replaces it.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public enum SelectionType
	{
		AddToCurrentSelection,
		ReplacesCurrentSelection
	}
}
