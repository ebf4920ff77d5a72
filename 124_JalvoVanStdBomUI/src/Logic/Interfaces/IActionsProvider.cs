/*
 * A context-manager listener that also prepares actions from a source definition collection.
 */
using JalvoVan.Std.Bom.UI.Interfaces;
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public interface IActionsProvider : IContextManagerListener
    {
        void PrepareActions(IActionDefinitionCollection sourceDefinitions);
    }
}
