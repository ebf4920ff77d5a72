/*
 * Opens an addition editor or a deletion editor and reports whether one is open.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface INodeMappingEditingAdapter
	{
		void OpenAdditionEditor();
		void OpenDeletionEditor();
		bool IsOpened();
	}
}
