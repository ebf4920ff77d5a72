/*
 * A menu or toolbar action whose descriptive values are fixed at construction. It starts with an
 * empty collection of child definitions for sub-menus and a delegate that ActionHandler runs.
 */
using System;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.UI.Logic
{
    /// <summary>A menu or toolbar entry: its id, name, caption, icon, parameter and what runs when chosen.</summary>
    public class ActionDefinition : IActionDefinition
    {
        private readonly ExecuteHandler executeHandler;

        /// <summary>
        /// This shorter form leaves the parameter and the icon null.
        /// </summary>
        public ActionDefinition(string name, string caption, string actionId, ExecuteHandler executeHandler)
            : this(name, caption, actionId, executeHandler, null, null)
        {
        }

        public ActionDefinition(string name, string caption, string actionId, ExecuteHandler executeHandler, object parameter, IIcon icon)
        {
            Name = name; Caption = caption; ActionID = actionId; Parameter = parameter; Icon = icon;
            this.executeHandler = executeHandler;
            ActionDefinitions = new ActionDefinitionCollection();
        }

        public string ActionID { get; private set; }
        public string Name { get; private set; }
        public string Caption { get; private set; }
        public IActionDefinitionCollection ActionDefinitions { get; private set; }
        public object Parameter { get; private set; }
        public IIcon Icon { get; private set; }

        /// <summary>
        /// The signature matches EventHandler, so this can be attached to click events. Sender and
        /// arguments are ignored, and a null delegate makes the call do nothing.
        /// </summary>
        public void ActionHandler(object sender, EventArgs e)
        {
            if (executeHandler != null) executeHandler();
        }
    }
}
