/*
 * Holds list-backed collections and empty objects for the BOM UI. Actions are found by id, and
 * action definitions are searched depth first through their sub-menus. An icon and a node type
 * that carry no data complete the file.
 */
using System.Collections;
using System.Drawing;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI.Logic
{
    /// <summary>The context actions collected for a selection, found by id.</summary>
    public class ActionsCollection : IActionsCollection
    {
        private readonly ArrayList actions = new ArrayList();
        public void Add(IContextAction action) { actions.Add(action); }
        /// <summary>
        /// Searches linearly with case-sensitive string equality and returns the first added action
        /// with that ID, or null when none matches.
        /// </summary>
        public IContextAction FindAction(string actionName)
        {
            foreach (IContextAction action in actions)
                if (action.ID == actionName) return action;
            return null;
        }
        public IEnumerator GetEnumerator() { return actions.GetEnumerator(); }
    }

    /// <summary>Menu/toolbar action definitions, found by name (or id) through the sub-menus.</summary>
    public class ActionDefinitionCollection : IActionDefinitionCollection
    {
        private readonly ArrayList definitions = new ArrayList();
        public int Count { get { return definitions.Count; } }
        public void Add(IActionDefinition action) { definitions.Add(action); }
        /// <summary>
        /// Searches depth first in pre-order, testing each definition by Name or ActionID before
        /// its sub-menus and before its next sibling. If top-level A has a child B named "X" and a
        /// later top-level C is named "X", B is returned.
        /// </summary>
        public IActionDefinition FindMenuItem(string menuItemName)
        {
            foreach (IActionDefinition definition in definitions)
            {
                if (definition.Name == menuItemName || definition.ActionID == menuItemName) return definition;
                if (definition.ActionDefinitions != null)
                {
                    IActionDefinition found = definition.ActionDefinitions.FindMenuItem(menuItemName);
                    if (found != null) return found;
                }
            }
            return null;
        }
        public IEnumerator GetEnumerator() { return definitions.GetEnumerator(); }
    }

    /// <summary>An icon with no image.</summary>
    public class NullIcon : IIcon
    {
        /// <summary>
        /// No image is returned, and the name is empty.
        /// </summary>
        public Image Icon { get { return null; } }
        public string IconName { get { return string.Empty; } }
    }

    /// <summary>The node type of rows that stand for no stored type (grouping rows).</summary>
    public class EmptyNodeType : INodeType
    {
        public string Name { get { return string.Empty; } }
        public string DisplayName { get { return string.Empty; } }
        public IAttributeDefinitionCollection AttributeDefinitions { get { return null; } }
        public IAttributeDefinitionCollection PrimaryAttributeDefinitions { get { return null; } }
        public INodeType SuperNodeType { get { return null; } }
        public bool IsImplementingBehavior(IBehavior behavior) { return false; }
        /// <summary>
        /// Returns an empty array rather than null, while the attribute collections above return
        /// null.
        /// </summary>
        public INodeType[] GetAllowedCompositionTypes(IBaseLinkNodeType linkNodeType) { return new INodeType[0]; }
    }
}
