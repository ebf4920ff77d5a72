/*
 * Opens either the attribute mapping editor or the one used for deletion.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IAttributeMappingEditingAdapter
    {
        void OpenEditor();

        void OpenDeletionEditor();
    }
}
