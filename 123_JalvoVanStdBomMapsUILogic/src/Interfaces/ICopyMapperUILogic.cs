/*
 * Receives the copy mappers to show and raises OnDeleteCopyMapper with the mapper to remove.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface ICopyMapperUILogic : ICopyMapperSelectionChangeListner
    {
        event DeleteCopyMapperEventHandler OnDeleteCopyMapper;

        void SetMappers(ICopyMapper[] mappers);
    }
}
