/*
 * Receives the default value mappers to display and raises OnDeleteDefaultValueMapper with the
 * mapper to remove.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IDefaultValueMapperUILogic : IDefaultValueMapperSelectionChangeListner
    {
        event DeleteDefaultValueMapperEventHandler OnDeleteDefaultValueMapper;

        void SetMappers(IDefaultValueMapper[] mappers);
    }
}
