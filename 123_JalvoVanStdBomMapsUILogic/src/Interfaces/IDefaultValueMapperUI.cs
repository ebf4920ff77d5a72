/*
 * View listing default value mappers as display nodes. The logic adds, selects and clears nodes,
 * and the view raises selection and deletion events carrying the affected node.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IDefaultValueMapperUI
    {
        event SelectedMapperChangedEventHandler OnSelectedDefaultValueMapperChanged;

        event DefaultValueMapperDeletedEventHandler OnDefaultValueMapperDeleted;

        void AddDefaultValueMapper(IMapperDisplayNode mapperDisplayNode);

        void SetSelectedDefaultValueMapper(IMapperDisplayNode mapperDisplayNode);

        void ClearDefaultValueMappers();
    }
}
