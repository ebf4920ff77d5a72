/*
 * Defines an actions provider that adds no members of its own: its constructor only hands both
 * dependencies unchanged to the one-dimension base class.
 */
using JalvoVan.Std.Bom.UI.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class ModeSwitchActionsProvider : BaseOneDimensionActionsProvider
    {

        public ModeSwitchActionsProvider(IActionDefinitionCollection actionDefinitionCollection, IContextActionFactory contextActionFactory) : base(actionDefinitionCollection, contextActionFactory)
        {
        }
    }
}
