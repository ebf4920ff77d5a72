/*
 * Logic exposing action definitions and raising an event with the definition of each executed
 * mapping action.
 */
using System.Collections.Generic;
using System.Collections;

namespace JalvoVan.Std.Bom.UI.Interfaces
{
    public delegate void MappingActionsExecuted(IActionDefinition actionDefinition);

    public interface IMappingActionsLogic
    {
        event MappingActionsExecuted onMappingActionsExecuted;
        IEnumerable ActionDefinitions { get;}
    }
}
