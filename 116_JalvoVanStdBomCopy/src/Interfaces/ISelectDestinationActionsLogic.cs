/*
 * Defines a logic contract that exposes an untyped enumerable of action definitions and an
 * action-executed event.
 */
using System.Collections;
using System.Collections.Generic;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ISelectDestinationActionsLogic
    {
        event SelectDestinationActionExecuted onSelectDestinationActionExecuted;

        IEnumerable ActionDefinitions { get; }

    }
}
