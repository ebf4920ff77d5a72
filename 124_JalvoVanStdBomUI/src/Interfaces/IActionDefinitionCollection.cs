using System.Collections;

namespace JalvoVan.Std.Bom.UI.Interfaces
{
    /// <summary>
    /// Menu definitions, which may nest through IActionDefinition.ActionDefinitions. Lookups go by
    /// menu item name, not by ActionID.
    /// </summary>
    public interface IActionDefinitionCollection : IEnumerable
    {
        /// <summary>
        /// Returns the amount of items in IActionDefinitionCollection
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Finds the IActionDefinition by the menu item name
        /// </summary>
        IActionDefinition FindMenuItem(string menuItemName);

        /// <summary>
        /// Add a new IActionDefinition
        /// </summary>
        void Add(IActionDefinition action);
    }
}
