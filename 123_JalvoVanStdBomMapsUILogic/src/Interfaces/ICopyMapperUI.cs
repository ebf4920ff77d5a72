/*
 * View listing copy mappers as display nodes. The logic adds, clears and selects nodes, and the
 * view raises events when one is selected or deleted.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface ICopyMapperUI
    {
        event SelectedMapperChangedEventHandler OnSelectedCopyMapperChanged;

        event CopyMapperDeletedEventHandler OnCopyMapperDeleted;

        void AddCopyMapper(IMapperDisplayNode mapperDisplayNode);

        void ClearCopyMappers();

        void SetSelectedCopyMapper(IMapperDisplayNode mapperDisplayNode);
    }
}
