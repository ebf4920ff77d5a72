/*
 * Editable adapter that opens the editor for adding a mapper.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IMapperEditingAdapter : IEditable
    {
        void OpenAdditionEditor();
    }
}
