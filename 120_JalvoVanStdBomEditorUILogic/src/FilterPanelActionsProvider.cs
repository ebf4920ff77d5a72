using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI;
namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// Creates a one dimensional action provider to be used by a FilterPanel Control
    /// </summary>
    public class FilterPanelActionsProvider : BaseOneDimensionActionsProvider
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="actionDefinitionCollection">the action definitions</param>
        /// <param name="contextActionFactory">factory of the context actions</param>
        public FilterPanelActionsProvider(IActionDefinitionCollection actionDefinitionCollection,
                                        IContextActionFactory contextActionFactory) :
                                        base(actionDefinitionCollection, contextActionFactory)
        {
        }
    }
}
