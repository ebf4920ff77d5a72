/*
 * Keeps the action definitions given at construction and returns them in a new collection on each
 * call. Callers can add to or remove from the result without changing the provider's stored set.
 */
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class OneDimensionActionsProvider : IActionsProvider
    {
        protected readonly IActionDefinitionCollection actionsDefinitions;

        public OneDimensionActionsProvider(IActionDefinitionCollection actionDefinitionCollection)
        {
            actionsDefinitions = actionDefinitionCollection;
        }
        #region IActionsProvider Members

        public IActionDefinitionCollection GetActionDefinitions()
        {
            // Only the container is new; the definition objects are shared with the stored
            // collection.
            IActionDefinitionCollection actionDefinitions = new ActionDefinitionCollection();
            // If a null collection was passed to the constructor, the error shows up here on the
            // first call rather than at construction.
            foreach (IActionDefinition actionDefinition in actionsDefinitions)
            {
                actionDefinitions.Add(actionDefinition);
            }

            return actionDefinitions;
        }

        #endregion
    }
}
