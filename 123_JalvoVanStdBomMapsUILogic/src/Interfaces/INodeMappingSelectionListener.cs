using JalvoVan.Std.Bom.Maps.UI.Logic;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    /// <summary>
    /// This interface should be implemented by any class that needs to be notified about Node Mapping changes.
    /// </summary>
    public interface INodeMappingSelectionListener
    {
        /// <summary>
        /// This event is raised when the selected Node Mapping is changed.
        /// </summary>
        NodeMappingSelectionChangedEventHandler NodeMappingSelectionChangedListener { get; }
        /// <summary>
        /// This event is raised to clear the Node Mapping and Link Mapping selection.
        /// </summary>
        ClearSelectionEventHandler ClearSelectionListener { get; }
    }
}
