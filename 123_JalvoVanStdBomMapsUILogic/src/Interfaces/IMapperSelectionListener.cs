using JalvoVan.Std.Bom.Maps.UI.Logic;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    /// <summary>
    /// This interface should be implemented by any class that needs to be notified about mapper changes
    /// </summary>
    public interface IMapperSelectionListener {
        /// <summary>
        /// This event is raised when the selected mapper is changed
        /// </summary>
        MapperSelectionChangedEventHandler MapperSelectionChangedListener { get; }
        /// <summary>
        /// This event is raised to clear the selection
        /// </summary>
        ClearSelectionEventHandler ClearSelectionListener { get; }
    }
}
