/*
 * Maps an action definition to the context action that executes it.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
namespace JalvoVan.Std.Bom.UI.Interfaces
{
    public interface IContextActionFactory
    {
        IContextAction GetAction(IActionDefinition action);
    }
}
