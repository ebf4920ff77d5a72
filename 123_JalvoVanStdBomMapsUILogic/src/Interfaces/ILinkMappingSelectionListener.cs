/*
 * Supplies two handlers for views to subscribe: one for link mapping selection changes and one for
 * clearing the selection.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface ILinkMappingSelectionListener
    {
        LinkMappingSelectionChangedEventHandler LinkMappingSelectionChangedListener
        {
            get;
        }

        ClearSelectionEventHandler ClearSelectionListener
        {
            get;
        }
    }
}
