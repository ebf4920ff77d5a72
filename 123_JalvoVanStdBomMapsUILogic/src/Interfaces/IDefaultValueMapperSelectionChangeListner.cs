/*
 * Exposes a handler that views subscribe to default value mapper selection changes.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IDefaultValueMapperSelectionChangeListner
    {
        SelectedDefaultValueMapperChangedEventHandler Listener
        {
            get;
        }
    }
}
