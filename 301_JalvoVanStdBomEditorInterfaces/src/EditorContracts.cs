using System;
using System.Collections;
using global::JalvoVan.Std.Bom.Interfaces;
using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;
using global::JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>Changes the structure under edit: adds, replaces and deletes links.</summary>
    public interface ITopologyManagement
    {
        void RegisterListener(ITopologyManagementListener listener);
        void UnregisterListener(ITopologyManagementListener listener);
        bool IsLinkAllowed(INode parentNode, INode childNode);
        ILink AddNode(INode node);
        ILink AddNode(INode node, INode parentNode);
        void ReplaceNode(INode newNode, bool maintainOldPartStructure, bool replaceAllOccurences);
        void DeleteLink(ILink link);
        void AddNodeFromCatalog(INodeType parentNodeType, INodeType nodeType);
        void AddNewPart(INodeType parentNodeType, INodeType nodeType);
    }

    /// <summary>Told of every change of the structure under edit.</summary>
    public interface ITopologyManagementListener
    {
        RootNodeInitializationEventHandler RootNodeInitializationListener { get; }
        LinkAddedEventHandler PartAddedListener { get; }
        LinkAddedEventHandler SpecificationAddedListener { get; }
        AddFromCatalogEventHandler AddPartFromCatalogListener { get; }
        AddNewPartEventHandler AddNewPartListener { get; }
        PartReplacedEventHandler PartReplacedListener { get; }
        LinkDeletedEventHandler LinkDeletedListener { get; }
        RefreshTreeEventHandler RefreshTreeListener { get; }
    }

    /// <summary>A change history entry that changed the structure (addition, deletion, replacement).</summary>
    public interface ITopologyChangeHistoryEntry : IChangeHistoryEntry
    {
    }

    /// <summary>A row of the details view.</summary>
    public interface IDetailViewNode : IDisplayNode
    {
        void UpdateDisplayAttributes(IDictionary attributes);
    }

    /// <summary>Switches the details view's editing with the tree mode.</summary>
    public interface IDetailViewManager
    {
    }

    /// <summary>General options edited on a copy (options screen).</summary>
    public interface IEditableGeneralOptions : IGeneralOptions, IEditable
    {
    }

    /// <summary>What the Excel export writes: the root row, the children of a row and the columns.</summary>
    public interface IExportDataProvider
    {
        ITreeViewNode ExportRoot { get; }
        ITreeViewNode[] GetChildren(ITreeViewNode node);
        IDisplayAttributeDefinition[] ExportedAttributeDefinitions { get; }
        bool showLevelIndication { get; }
        void ClearCache();
    }

    /// <summary>Settings of a tree export.</summary>
    public interface ITreeDataExporterSettings
    {
    }

    /// <summary>Writes the shown tree to Excel.</summary>
    public interface ITreeViewDataExporter
    {
        void Export(IExportDataProvider dataProvider, ITreeDataStorage treeDataStorage, string exportedFileName);
        void Export(IExportDataProvider dataProvider, ITreeDataStorage treeDataStorage);
    }

    /// <summary>The filter panel of the editor.</summary>
    public interface IFilterPanelUILogic : IRefreshable
    {
    }

    /// <summary>What a toolbar action definition carries for its action (tree logic, modes, tree data).</summary>
    public interface IActionDefinitionParameter
    {
        ISingleLevelTreeViewUILogic SingleLevelTreeViewUILogic { get; }
        IModeManager ModeManager { get; }
        ITreeDataStorage TreeDataStorage { get; }
    }

    /// <summary>A link's attribute edited in a view: the link, the attribute and the new value.</summary>
    public class LinkAttributeChangedEventArgs : EventArgs
    {
        public LinkAttributeChangedEventArgs(ILink link, IAttributeDefinition attributeDefinition, object newValue)
        {
            Link = link; AttributeDefinition = attributeDefinition; NewValue = newValue;
        }
        public ILink Link { get; private set; }
        public IAttributeDefinition AttributeDefinition { get; private set; }
        public object NewValue { get; private set; }
    }

    /// <summary>A node's attribute edited in a view: the node, the attribute and the new value.</summary>
    public class NodeAttributeChangedEventArgs : EventArgs
    {
        public NodeAttributeChangedEventArgs(INode node, IAttributeDefinition attributeDefinition, object newValue)
        {
            Node = node; AttributeDefinition = attributeDefinition; NewValue = newValue;
        }
        public INode Node { get; private set; }
        public IAttributeDefinition AttributeDefinition { get; private set; }
        public object NewValue { get; private set; }
    }

    /// <summary>
    /// A link of the summary view whose quantity is multiplied by the number of times its parent occurs
    /// (UpdateQuantity); otherwise the link itself.
    /// </summary>
    public class LinkWithCalculatedQuantity : ILink
    {
        private readonly ILink link;

        public LinkWithCalculatedQuantity(ILink link)
        {
            this.link = link;
        }

        public ILink Link { get { return link; } }
        public double CalculatedQuantity { get; private set; }

        public void UpdateQuantity(string quantityAttributeName, int multiplier)
        {
            object quantity = link.Attributes[quantityAttributeName];
            CalculatedQuantity = (quantity == null || quantity.ToString().Length == 0 ? 0 : Convert.ToDouble(quantity)) * multiplier;
        }

        public INodeType NodeType { get { return link.NodeType; } }
        public INodeAttributes Attributes { get { return link.Attributes; } }
        public string DisplayValue { get { return link.DisplayValue; } }
        public INode CloneObject() { return link.CloneObject(); }
        public void Refresh() { link.Refresh(); }
        public INode ParentNode { get { return link.ParentNode; } set { link.ParentNode = value; } }
        public INode ChildNode { get { return link.ChildNode; } set { link.ChildNode = value; } }
    }

    /// <summary>A node of the summary view with the number of times it occurs (its links' quantities are multiplied by it).</summary>
    public class NodeWithQuantityMultiplier
    {
        public NodeWithQuantityMultiplier(INode node, int multiplier)
        {
            Node = node; Multiplier = multiplier;
        }
        public INode Node { get; private set; }
        public int Multiplier { get; private set; }
    }
}

namespace JalvoVan.Std.Bom.Editor.Interfaces
{
    using global::JalvoVan.Std.Filters.Interfaces;

    public delegate void FilterChangedEventHandler();

    /// <summary>The filter of the editor: whether one is active, the current one, editing it, and its change event.</summary>
    public interface IFilterController
    {
        bool Active { get; set; }
        IFilter CurrentFilter { get; }
        void EditFilter();
        event FilterChangedEventHandler OnFilterChanged;
    }
}

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;

    /// <summary>One column made of several attributes joined by a separator (e.g. the key of a part).</summary>
    public interface IMaskedDisplayAttributeDefinition : IDisplayAttributeDefinition
    {
        IDisplayAttributeDefinition[] Definitions { get; }
        string Separator { get; }
        void AddDefinitionRange(IDisplayAttributeDefinitionCollection definitions, string separator);
    }
}

namespace JalvoVan.Std.Bom.Editor.Interfaces
{
    using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

    /// <summary>Told when the editor asks to store its preferences (on close).</summary>
    public interface IBomEditorLogicListener
    {
        StorePreferencesEventHandler StorePreferencesListener { get; }
    }

    /// <summary>Editor housekeeping the views call.</summary>
    public interface IBomEditorLogicManagement
    {
        void ClearSelection();
    }
}
