/*
 * Exposes a handler that views subscribe to copy mapper selection changes.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface ICopyMapperSelectionChangeListner
    {
        SelectedCopyMapperChangedEventHandler Listener
        {
            get;
        }
    }
}
