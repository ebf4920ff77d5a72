using System;

using JalvoVan.Std.Bom.UI.Logic.Interfaces;
namespace JalvoVan.Std.Bom.UI.Interfaces
{
    /// <summary>
    /// Defines the action in the context environment
    /// </summary>
    public interface IActionDefinition
    {
        /// <summary>
        /// The registered ID of the action
        /// </summary>
        string ActionID { get; }

        /// <summary>
        /// The name of the menu item
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The caption that should be shown on the menu
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// The sub menu items (if any)
        /// </summary>
        IActionDefinitionCollection ActionDefinitions { get; }

        /// <summary>
        /// An internal context parameter
        /// </summary>
        object Parameter { get; }

        /// <summary>
        /// The icon that represent the operation
        /// </summary>
        IIcon Icon { get; }

        /// <summary>
        /// An handle which will be eexcuted by the ActionsProvider
        /// </summary>
        void ActionHandler(object sender, EventArgs e);
    }
}
