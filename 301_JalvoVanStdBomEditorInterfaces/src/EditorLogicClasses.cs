/*
 * Small building blocks of the editor's views. DisplayNode computes a row's values keyed by column
 * Id each time they are read, either through a convertor or straight from the node's attributes.
 * DirectedLink wraps a link together with a direction, so a view can show whichever end it needs.
 * TreeViewRootNodeProvider resolves its row through the tree data storage on each call.
 * StringAttributeValueComparer performs the text matching for Find. TreeViewForeColorPainterLogic
 * remembers the nodes and cells marked during a session and chooses a text colour by a fixed order
 * of precedence. ApplyFilterAction toggles the editor's filter.
 */
using System;
using System.Collections;
using System.Drawing;
using global::JalvoVan.Std.Bom.Editor.Interfaces;
using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using global::JalvoVan.Std.Bom.UI.Interfaces;
using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;
using global::JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>A row of a BOM view for a node: its values per display attribute id, read through the convertor.</summary>
    public class DisplayNode : IDisplayNode
    {
        /// <summary>
        /// The convertor may be null; DisplayAttributes then reads raw attribute values.
        /// </summary>
        private readonly INode node;
        private readonly IDisplayAttributeDefinition[] definitions;
        private readonly IBomEditorAttributeValueConvertor convertor;

        public DisplayNode(INode node, IDisplayAttributeDefinition[] definitions, IBomEditorAttributeValueConvertor convertor)
        {
            this.node = node; this.definitions = definitions; this.convertor = convertor;
        }

        public IDisplayAttributeDefinition[] DisplayAttributeDefinitions { get { return definitions; } }

        /// <summary>A row of its own with the values read now.</summary>
        public IDisplayNode Clone()
        {
            // DisplayAttributes builds a fresh Hashtable on every read, so the clone carries the
            // values as they stand now and later changes to the node do not show in it.
            var clone = new DetailViewNode();
            clone.UpdateDisplayAttributes(DisplayAttributes);
            return new ClonedDisplayNode(clone.DisplayAttributes, definitions);
        }

        private class ClonedDisplayNode : IDisplayNode
        {
            /// <summary>
            /// Keeps the dictionary it is given as it is; only its own Clone copies it.
            /// </summary>
            public ClonedDisplayNode(IDictionary values, IDisplayAttributeDefinition[] definitions) { DisplayAttributes = values; DisplayAttributeDefinitions = definitions; }
            public IDictionary DisplayAttributes { get; private set; }
            public IDisplayAttributeDefinition[] DisplayAttributeDefinitions { get; private set; }
            /// <summary>
            /// Copies the Hashtable shallowly, so changing an entry in one clone leaves the other
            /// unchanged; both share the same definitions array.
            /// </summary>
            public IDisplayNode Clone() { return new ClonedDisplayNode(new Hashtable(DisplayAttributes), DisplayAttributeDefinitions); }
        }

        public IDictionary DisplayAttributes
        {
            get
            {
                // A new dictionary keyed by definition.Id on every read; if two definitions share
                // an Id, the later one wins. Without a convertor a definition that has no
                // attribute definition yields null.
                var values = new Hashtable();
                foreach (IDisplayAttributeDefinition definition in definitions)
                    values[definition.Id] = convertor != null ? convertor.GetAttributeDisplayValue(node, definition)
                        : definition.AttributeDefinition != null ? node.Attributes[definition.AttributeDefinition.Name] : null;
                return values;
            }
        }
    }

    /// <summary>A link read from one of its ends: forward shows the child, reverse (where used) the parent.</summary>
    public class DirectedLink : ILink
    {
        private readonly ILink link;
        private readonly LinkDirectionEnum direction;

        public DirectedLink(ILink link, LinkDirectionEnum direction)
        {
            this.link = link; this.direction = direction;
        }

        /// <summary>
        /// Forward means the child is the far end; any other direction shows the parent.
        /// </summary>
        public LinkDirectionEnum Direction { get { return direction; } }
        public ILink Link { get { return link; } }
        /// <summary>The node at the far end of the link.</summary>
        public INode LinkedNode { get { return direction == LinkDirectionEnum.Forward ? link.ChildNode : link.ParentNode; } }
        public INodeType NodeType { get { return link.NodeType; } }
        public INodeAttributes Attributes { get { return link.Attributes; } }
        public string DisplayValue { get { return link.DisplayValue; } }
        public INode CloneObject() { return link.CloneObject(); }
        public void Refresh() { link.Refresh(); }
        /// <summary>
        /// The setters write through to the wrapped link, so a change here changes the link itself.
        /// </summary>
        public INode ParentNode { get { return link.ParentNode; } set { link.ParentNode = value; } }
        public INode ChildNode { get { return link.ChildNode; } set { link.ChildNode = value; } }
    }

    /// <summary>The root of a single-level view given as a row of the tree.</summary>
    public class TreeViewRootNodeProvider : IRootNodeProvider
    {
        private readonly ITreeViewNode treeViewNode;
        private readonly ITreeDataStorage treeDataStorage;

        public TreeViewRootNodeProvider(ITreeViewNode treeViewNode, ITreeDataStorage treeDataStorage)
        {
            this.treeViewNode = treeViewNode; this.treeDataStorage = treeDataStorage;
        }

        /// <summary>
        /// Looked up on every call; with TreeDataStorage, a row that is not registered (or has been
        /// removed) yields null.
        /// </summary>
        public INode GetINode() { return treeDataStorage.GetINodeForTreeNode(treeViewNode); }
        public ITreeViewNode GetTreeViewNode() { return treeViewNode; }
    }

    /// <summary>Finds a value as text: whole or part, with or without case.</summary>
    public class StringAttributeValueComparer : IAttributeValueComparer
    {
        public bool Compare(FindItemRequest findItemRequest, object attributeValue)
        {
            // A null value never matches, not even an empty search text.
            if (attributeValue == null) return false;
            // A null search text counts as empty: a part match then hits every non-null value
            // (IndexOf of "" is 0), while a whole match hits only empty text.
            string value = attributeValue.ToString(), wanted = findItemRequest.ValueToFind ?? string.Empty;
            StringComparison comparison = findItemRequest.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            // A whole match compares the entire value: "Bolt M6" against "bolt" without match case
            // is false as whole and true as part.
            return findItemRequest.MatchWholeWords ? string.Equals(value, wanted, comparison) : value.IndexOf(wanted, comparison) >= 0;
        }
    }

    /// <summary>
    /// Text colours of the tree: parts added, modified or replaced in this session are drawn in their colour
    /// (modified columns in bold); the rest in the default colour.
    /// </summary>
    public class TreeViewForeColorPainterLogic : ITreeViewForeColorPainterLogic
    {
        public static readonly Color DefaultAddedItemColor = Color.Green;
        public static readonly Color DefaultModifiedItemColor = Color.Blue;
        public static readonly Color DefaultReplacedItemColor = Color.Purple;

        private Color addedColor = DefaultAddedItemColor, modifiedColor = DefaultModifiedItemColor, replacedColor = DefaultReplacedItemColor;
        private readonly Hashtable added = new Hashtable(), modified = new Hashtable(), replaced = new Hashtable(), modifiedColumns = new Hashtable();

        public Color GetForeColorForColumn(INode link, string columnName, bool isSelected, bool isFocused, bool isReadOnlyColumn, ref bool setAsBold)
        {
            // Set before the selection check, so a modified cell stays bold even while it is
            // selected or focused.
            setAsBold = modifiedColumns.ContainsKey(Key(link, columnName));
            // Selection and focus override every session colour.
            if (isSelected || isFocused) return SystemColors.HighlightText;
            // Precedence is added, then replaced, then modified: a node marked both added and
            // modified is drawn in the added colour.
            if (added.ContainsKey(link)) return addedColor;
            if (replaced.ContainsKey(link)) return replacedColor;
            // A node that is not marked itself but has a marked column gets the modified colour.
            if (modified.ContainsKey(link) || setAsBold) return modifiedColor;
            return isReadOnlyColumn ? SystemColors.GrayText : SystemColors.WindowText;
        }

        /// <summary>
        /// Cell key from the node's hash code and column name, e.g. hash 1234 and "Qty" give
        /// "1234|Qty".
        /// </summary>
        private static string Key(INode node, string columnName) { return node.GetHashCode() + "|" + columnName; }
        /// <summary>
        /// This class has no method that removes a mark, so marks last as long as the instance.
        /// </summary>
        public void MarkColumnAsModified(INode node, string columnName) { modifiedColumns[Key(node, columnName)] = true; }
        public void MarkNodeAsModified(INode node) { modified[node] = true; }
        public void MarkNodeAsReplaced(INode node) { replaced[node] = true; }
        public void MarkNodeAsAdded(INode node) { added[node] = true; }
        /// <summary>
        /// The colour setters take effect from the next call of GetForeColorForColumn; the marks
        /// are untouched.
        /// </summary>
        public void SetColorForAddedItem(Color color) { addedColor = color; }
        public void SetColorForModifiedItem(Color color) { modifiedColor = color; }
        public void SetColorForReplacedItem(Color color) { replacedColor = color; }
    }
}

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>Turns the editor's filter on or off (toolbar "stdApplyFilter"); allowed when a filter is set.</summary>
    public class ApplyFilterAction : IContextAction
    {
        private readonly string actionId;
        private readonly IFilterController controller;

        public ApplyFilterAction(IActionDefinition actionDefinition)
        {
            actionId = actionDefinition.ActionID;
            // The definition's Parameter must be an IFilterController, otherwise the cast throws
            // InvalidCastException.
            controller = (IFilterController)actionDefinition.Parameter;
        }

        public string ID { get { return actionId; } }
        /// <summary>
        /// Toggles without checking AllowOperation; callers are expected to check that first.
        /// </summary>
        public void Execute() { controller.Active = !controller.Active; }
        public bool AllowOperation() { return controller.CurrentFilter != null && !controller.CurrentFilter.IsEmpty(); }
    }
}
