/*
 * Editor logic for the tree and the panels around it. BomEditorAttributeValueConvertor decides
 * whether a cell reads from a link or from its linked part, and DetailViewNodeFactory merges
 * several nodes into one row. TreeDataStorage is the shared row cache: it maps rows to nodes,
 * parents and ordered children, and reads each level from the node retriever the first time it is
 * needed. TreeViewExportProvider, FindItemLogic and RefreshTree all walk the tree through
 * GetChildren, so they may trigger those reads themselves. ChangesHistoryManager records each
 * structure and attribute change per node and raises the new entries one at a time or as a batch.
 * FindItemUILogic turns the find dialog's events into requests, which FindItemLogic answers by
 * scanning the rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using global::JalvoVan.Std.Bom.Editor.Interfaces;
using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using global::JalvoVan.Std.Bom.Interfaces;
using global::JalvoVan.Std.Bom.UI.Logic;
using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;
using global::JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// The values a BOM view shows: a link row shows its link's attributes in the link type's columns and
    /// the linked part's attributes in the others (a link column is empty on the root row); a masked column joins
    /// its attributes by its separator.
    /// </summary>
    public class BomEditorAttributeValueConvertor : IBomEditorAttributeValueConvertor
    {
        /// <summary>
        /// A masked column is resolved first and recursively, one part definition at a time; every
        /// other column goes through the link-or-part routing below.
        /// </summary>
        public object GetAttributeDisplayValue(INode node, IDisplayAttributeDefinition definition)
        {
            var masked = definition as IMaskedDisplayAttributeDefinition;
            if (masked != null)
            {
                // Each part becomes text, so values "A" and "01" with separator "-" give "A-01";
                // Convert.ToString turns a null part into an empty string.
                var parts = new List<string>();
                foreach (IDisplayAttributeDefinition part in masked.Definitions)
                    parts.Add(Convert.ToString(GetAttributeDisplayValue(node, part)));
                return string.Join(masked.Separator, parts.ToArray());
            }
            var link = node as ILink;
            // Whether a column belongs to a link is decided only by its definition's node type,
            // not by its class.
            bool linkColumn = definition.NodeType is IBaseLinkNodeType;
            // A row that is not a link (the root) has no link values, so its link columns are
            // empty.
            if (link == null && linkColumn) return string.Empty;
            // A link row in a part column reads from the part: a DirectedLink from its far end
            // (the parent when reversed), a plain link from its child.
            if (link != null && !linkColumn)
                node = link is DirectedLink ? ((DirectedLink)link).LinkedNode : link.ChildNode;
            // Otherwise the node itself is read, so a link row in a link column shows the link's
            // own attribute; the lookup uses the column's Name.
            return ConvertAttributeLogicValueToDisplayValue(definition.AttributeDefinition, definition.AttributeType, node.Attributes[definition.Name]);
        }

        public object GetAttributeDisplayValueWithRefToClassSpecialBehavior(INode node, IDisplayAttributeDefinition definition)
        {
            return GetAttributeDisplayValue(node, definition);
        }

        public object GetAttributeDisplayValue(IDisplayAttributeDefinition definition, ILink link, bool isReverse)
        {
            // Wrapping in a DirectedLink makes the part columns of a reverse (where-used) row show
            // the parent.
            return GetAttributeDisplayValue(new DirectedLink(link, isReverse ? LinkDirectionEnum.Reverse : LinkDirectionEnum.Forward), definition);
        }

        /// <summary>An empty cell for a value never set.</summary>
        public object ConvertAttributeLogicValueToDisplayValue(IAttributeDefinition attributeDefinition, AttributeTypeEnum attributeType, object value)
        {
            // Null and DBNull both become an empty string; any other value is returned
            // unformatted.
            return value == null || value is DBNull ? string.Empty : value;
        }

        public object ConvertAttributeDisplayValueToLogicValue(IAttributeDefinition attributeDefinition, object value)
        {
            // No conversion: the shown value is stored as it is.
            return value;
        }
    }

    /// <summary>A row of the details and links views: the values of its nodes, or null where they differ.</summary>
    public class DetailViewNodeFactory : IDetailViewNodeFactory
    {
        private readonly IBomEditorAttributeValueConvertor convertor;

        public DetailViewNodeFactory(IBomEditorAttributeValueConvertor convertor)
        {
            this.convertor = convertor;
        }

        /// <summary>
        /// Builds one row for the whole selection: a column keeps a value only while every node
        /// gives an equal one. For values 5, 5, 7 the entry goes 5, 5, then null; once null it
        /// stays null. With no nodes the row has no entries.
        /// </summary>
        public IDetailViewNode GetDetailViewNode(INode[] nodes, IDisplayAttributeDefinition[] definitions)
        {
            var values = new Hashtable();
            foreach (IDisplayAttributeDefinition definition in definitions)
                for (int i = 0; i < nodes.Length; i++)
                {
                    object value = convertor.GetAttributeDisplayValue(nodes[i], definition);
                    // The first node sets the value; each later node keeps it only if it is Equals
                    // to the value so far.
                    values[definition.Id] = i == 0 || Equals(values[definition.Id], value) ? value : null;
                }
            var row = new DetailViewNode();
            row.UpdateDisplayAttributes(values);
            return row;
        }
    }

    /// <summary>
    /// The rows of the BOM tree: the root node and, under each row, the links the node retriever gives for
    /// its part, read one level at a time when first asked for. A row's path is its parent's path and its
    /// own id, so a part used twice has a row for each use.
    /// </summary>
    public class TreeDataStorage : ITreeDataStorage
    {
        private readonly INodeRetriever nodeRetriever;
        private readonly IDisplayNodeFactory displayNodeFactory;
        private readonly IIconFactory iconFactory;
        /// <summary>
        /// nodes maps each row to its root node or link; parents and children record the structure,
        /// with each child list in sibling order; populated holds the rows whose level has already
        /// been read.
        /// </summary>
        private readonly Dictionary<ITreeViewNode, INode> nodes = new Dictionary<ITreeViewNode, INode>();
        private readonly Dictionary<ITreeViewNode, ITreeViewNode> parents = new Dictionary<ITreeViewNode, ITreeViewNode>();
        private readonly Dictionary<ITreeViewNode, List<ITreeViewNode>> children = new Dictionary<ITreeViewNode, List<ITreeViewNode>>();

        public TreeDataStorage(INodeRetriever nodeRetriever, IDisplayNodeFactory displayNodeFactory, IIconFactory iconFactory)
        {
            this.nodeRetriever = nodeRetriever;
            this.displayNodeFactory = displayNodeFactory;
            this.iconFactory = iconFactory;
        }

        public IDisplayAttributeDefinition[] DisplayAttributeDefinitions { get; set; }

        /// <summary>
        /// DisplayAttributeDefinitions is read at the moment a row is created, so it has to be set
        /// before rows are made.
        /// </summary>
        public ITreeViewNode CreateTreeViewNodeForINode(INode node, ITreeViewNode parentTreeViewNode)
        {
            IDisplayNode displayNode = displayNodeFactory.CreateDisplayNode(node, DisplayAttributeDefinitions);
            // For a link row the state icon comes from the child part, while the class icon comes
            // from the row's own node type (the link type).
            INode part = node is ILink ? ((ILink)node).ChildNode : node;
            // Without an icon factory both icons are NullIcon.
            IIcon classIcon = iconFactory != null ? iconFactory.GetClassIcon(node.NodeType) : new NullIcon();
            IIcon stateIcon = iconFactory != null ? iconFactory.GetStateIcon(part) : new NullIcon();
            // The root gets an empty prefix and every other row its parent's path followed by "/",
            // so paths follow the chain of rows.
            var treeViewNode = new TreeViewNode(displayNode, stateIcon, classIcon, parentTreeViewNode == null ? string.Empty : parentTreeViewNode.Path + "/");
            nodes[treeViewNode] = node;
            if (parentTreeViewNode != null)
            {
                parents[treeViewNode] = parentTreeViewNode;
                List<ITreeViewNode> siblings;
                if (!children.TryGetValue(parentTreeViewNode, out siblings)) children[parentTreeViewNode] = siblings = new List<ITreeViewNode>();
                // Index is the number of siblings at the moment of creation: the first child gets
                // 0, the next 1.
                treeViewNode.Index = siblings.Count;
                siblings.Add(treeViewNode);
            }
            return treeViewNode;
        }

        /// <summary>The rows under a row (read when first asked for), and with level 0 all rows below it.</summary>
        public ITreeViewNode[] GetChildren(ITreeViewNode treeViewNode, int level)
        {
            if (!ChildrenPopulated(treeViewNode))
            {
                // The first call for a row replaces its child list and reads exactly one level
                // from the retriever; later calls only use the cache.
                children[treeViewNode] = new List<ITreeViewNode>();
                populated.Add(treeViewNode);
                INode node = GetINodeForTreeNode(treeViewNode);
                // A link row's children are the links under its child part; the root is read
                // directly.
                INode part = node is ILink ? ((ILink)node).ChildNode : node;
                foreach (ILink link in nodeRetriever.GetLinks(part, 1))
                    CreateTreeViewNodeForINode(link, treeViewNode);
            }
            var result = new List<ITreeViewNode>();
            foreach (ITreeViewNode child in children[treeViewNode])
            {
                result.Add(child);
                // Level 1 returns direct children only, 0 returns all descendants (reading each
                // level as it is reached), and n returns n levels. Level 2, for example, gives
                // each child followed by its own children, depth first.
                if (level != 1) result.AddRange(GetChildren(child, level == 0 ? 0 : level - 1));
            }
            return result.ToArray();
        }

        public INode GetINodeForTreeNode(ITreeViewNode treeViewNode)
        {
            INode node;
            // A null row or an unknown row yields null.
            return treeViewNode != null && nodes.TryGetValue(treeViewNode, out node) ? node : null;
        }

        public ITreeViewNode[] GetTreeViewNodesForINode(INode node)
        {
            var result = new List<ITreeViewNode>();
            foreach (KeyValuePair<ITreeViewNode, INode> pair in nodes)
                if (pair.Value.Equals(node)) result.Add(pair.Key);
            return result.ToArray();
        }

        public ITreeViewNode GetParentTreeViewNode(INode node)
        {
            ITreeViewNode[] treeViewNodes = GetTreeViewNodesForINode(node);
            // Only the first row found for the node is used.
            return treeViewNodes.Length > 0 ? GetParentTreeViewNode(treeViewNodes[0]) : null;
        }

        public ITreeViewNode GetParentTreeViewNode(ITreeViewNode treeViewNode)
        {
            ITreeViewNode parent;
            return parents.TryGetValue(treeViewNode, out parent) ? parent : null;
        }

        public IDisplayNode GetDisplayNodeForINode(INode node)
        {
            ITreeViewNode[] treeViewNodes = GetTreeViewNodesForINode(node);
            return treeViewNodes.Length > 0 ? treeViewNodes[0].DisplayNode : null;
        }

        public INode[] GetINodes()
        {
            // Returns a snapshot, so later changes to the storage do not alter the array.
            return new List<INode>(nodes.Values).ToArray();
        }

        public ITreeViewNode[] GetTreeViewNodes()
        {
            return new List<ITreeViewNode>(nodes.Keys).ToArray();
        }

        /// <summary>Reads the rows below the root again; what was shown before is reported as deleted, what is read now as added.</summary>
        public TreeDataStorageRefreshResults RefreshTree(ITreeViewNode rootTreeViewNode)
        {
            var results = new TreeDataStorageRefreshResults();
            // GetChildren first reads the level if it was never read. Every child is then reported
            // as deleted and removed together with all rows beneath it, even a child that will
            // come back.
            foreach (ITreeViewNode child in GetChildren(rootTreeViewNode, 1))
            {
                results.AddTreeViewNodeToDeletion(rootTreeViewNode, child);
                RemoveTreeNodeReferences(child);
            }
            // Dropping the list and the populated mark makes the next GetChildren read the level
            // afresh; every row read then is reported as new.
            children.Remove(rootTreeViewNode);
            populated.Remove(rootTreeViewNode);
            foreach (ITreeViewNode child in GetChildren(rootTreeViewNode, 1))
                results.AddTreeViewNodeAsNewlyAdded(rootTreeViewNode, child);
            return results;
        }

        public bool RefreshTreeNode(ITreeViewNode treeViewNode, INode node)
        {
            // Returns false for an unknown row; otherwise refreshes the node and maps the row to
            // it. The row's display node is not rebuilt here.
            if (!nodes.ContainsKey(treeViewNode)) return false;
            node.Refresh();
            nodes[treeViewNode] = node;
            return true;
        }

        public ITreeViewNode GetTreeViewNodeByPath(string path)
        {
            // A linear scan that returns the first row with that exact path, or null.
            foreach (ITreeViewNode treeViewNode in nodes.Keys)
                if (treeViewNode.Path == path) return treeViewNode;
            return null;
        }

        public bool ChildrenPopulated(ITreeViewNode parentNode)
        {
            return populated.Contains(parentNode);
        }

        private readonly HashSet<ITreeViewNode> populated = new HashSet<ITreeViewNode>();

        /// <summary>
        /// Removes the whole subtree depth first. The child list is copied because each recursive
        /// call takes its child out of this same list.
        /// </summary>
        public void RemoveTreeNodeReferences(ITreeViewNode treeViewNode)
        {
            List<ITreeViewNode> below;
            if (children.TryGetValue(treeViewNode, out below))
                foreach (ITreeViewNode child in below.ToArray()) RemoveTreeNodeReferences(child);
            ITreeViewNode parent;
            // Also unlinks the row from its parent's child list, so the parent no longer returns
            // it.
            if (parents.TryGetValue(treeViewNode, out parent) && children.ContainsKey(parent)) children[parent].Remove(treeViewNode);
            nodes.Remove(treeViewNode);
            parents.Remove(treeViewNode);
            children.Remove(treeViewNode);
            populated.Remove(treeViewNode);
        }

        /// <summary>Forgets the rows below the roots: they are read again when next asked for.</summary>
        public void ClearCache()
        {
            // Iterates over a snapshot because the removals change the nodes dictionary. Only
            // roots (rows with no parent) whose level has been read are cleared; the roots
            // themselves stay.
            foreach (ITreeViewNode treeViewNode in GetTreeViewNodes())
                if (!parents.ContainsKey(treeViewNode) && populated.Contains(treeViewNode))
                {
                    foreach (ITreeViewNode child in GetChildren(treeViewNode, 1)) RemoveTreeNodeReferences(child);
                    children.Remove(treeViewNode);
                    populated.Remove(treeViewNode);
                }
        }

        public bool IsCacheWasLoaded()
        {
            // True once any level has been read, and false again only after every populated mark
            // is gone.
            return populated.Count > 0;
        }
    }

    /// <summary>
    /// The shown tree as the exports read it: rows from the tree data storage under the root row, the
    /// columns of the part type and of the link type, each part once by its first column's value.
    /// </summary>
    public class TreeViewExportProvider : IExportDataProvider, IExportTreeSchemaProvider, IExportTreeDataProvider, ITreeDataExporterSettings
    {
        private readonly ITreeDataStorage treeDataStorage;
        private readonly ITreeViewNode root;
        private readonly IAttributeValueConvertor convertor;
        private readonly TreeViewExportNodeTypesCollection nodeTypes = new TreeViewExportNodeTypesCollection();
        private readonly TreeViewExportLinkType linkType;
        private readonly string primaryAttributeId;

        /// <summary>
        /// Splits the storage's columns into link and part columns in their stored order; a column
        /// counts as a link column when its NodeType is a link node type. The schema is fixed here,
        /// while ExportedAttributeDefinitions reads the storage's current columns.
        /// </summary>
        public TreeViewExportProvider(ITreeDataStorage treeDataStorage, ITreeViewNode root, IAttributeValueConvertor convertor, INodeType nodeType, IBaseLinkNodeType linkNodeType)
        {
            this.treeDataStorage = treeDataStorage;
            this.root = root;
            this.convertor = convertor;
            var partColumns = new List<IDisplayAttributeDefinition>();
            var linkColumns = new List<IDisplayAttributeDefinition>();
            foreach (IDisplayAttributeDefinition definition in treeDataStorage.DisplayAttributeDefinitions)
                (definition.NodeType is IBaseLinkNodeType ? linkColumns : partColumns).Add(definition);
            // The first part column identifies each part, so at least one part column is needed.
            primaryAttributeId = partColumns[0].Id;
            nodeTypes.AddTreeNodeType(new TreeViewExportNodeType(nodeType.Name, new TreeViewExportAttributeDefinitionsCollection(partColumns)));
            // The link type's source and target both use the single node type collection.
            linkType = new TreeViewExportLinkType(linkNodeType.Name, new TreeViewExportAttributeDefinitionsCollection(linkColumns), nodeTypes, nodeTypes);
        }

        public ITreeViewNode ExportRoot { get { return root; } }
        /// <summary>
        /// One level per call, read through the storage's cache.
        /// </summary>
        public ITreeViewNode[] GetChildren(ITreeViewNode node) { return treeDataStorage.GetChildren(node, 1); }
        public IDisplayAttributeDefinition[] ExportedAttributeDefinitions
        {
            // A column with no Visibility counts as visible.
            get { return Array.FindAll(treeDataStorage.DisplayAttributeDefinitions, d => d.Visibility == null || d.Visibility.Visible); }
        }
        public bool showLevelIndication { get { return true; } }
        /// <summary>
        /// Does nothing: the storage's cached rows are kept.
        /// </summary>
        public void ClearCache() { }

        public IExportTreeNodeTypesCollection TreeNodeTypes { get { return nodeTypes; } }
        public IExportTreeLinkType TreeLinkType { get { return linkType; } }
        public IExportTreeNode RootNode { get { return Node(root); } }

        private IExportTreeNode Node(ITreeViewNode treeViewNode)
        {
            // Returns a node of the first node type, which is the one added in the constructor; it
            // returns null only if the collection is empty.
            foreach (IExportTreeNodeType nodeType in nodeTypes)
                return new TreeViewExportNode(convertor, nodeType, treeViewNode, primaryAttributeId);
            return null;
        }

        public IExportTreeLink[] GetLinks(IExportTreeNode parentNode, int recursiveLevel)
        {
            var links = new List<IExportTreeLink>();
            // recursiveLevel is not used: each call gives exactly one level. parentNode must be a
            // TreeViewExportNode from this provider, otherwise the cast throws.
            foreach (ITreeViewNode child in GetChildren(((TreeViewExportNode)parentNode).TreeViewNode))
                links.Add(new TreeViewExportLink(convertor, child, linkType, parentNode, Node(child)));
            return links.ToArray();
        }
    }

    /// <summary>
    /// The changes made in this editor session, per part: it is told of every added, deleted and replaced
    /// link and every edited attribute, and hands the new entries to its listeners (the history tabs).
    /// </summary>
    public class ChangesHistoryManager : IChangesHistoryManager, ITopologyManagementListener, INodeManagementListener
    {
        private readonly IChangesHistoryIconFactory iconFactory;
        /// <summary>
        /// Maps each node (the entry's Entity.Node) to its entries, in the order they were added.
        /// </summary>
        private readonly Hashtable changes = new Hashtable();
        /// <summary>
        /// Non-null only between BeginNodeChangesAddition and EndNodeChangesAddition; while it is
        /// set, entries are collected instead of raised.
        /// </summary>
        private List<IChangeHistoryEntry> batch;

        public event HistoryEntriesAddedEventHandler OnHistoryEntryAdded;

        public ChangesHistoryManager(IChangesHistoryIconFactory iconFactory)
        {
            this.iconFactory = iconFactory;
        }

        public void RegisterListener(IChangesHistoryManagerListener listener) { OnHistoryEntryAdded += listener.ChangesHistoryAddedEventHandler; }
        public void UnregisterListener(IChangesHistoryManagerListener listener) { OnHistoryEntryAdded -= listener.ChangesHistoryAddedEventHandler; }

        public void AddNodeChange(IChangeHistoryEntry entry)
        {
            INode node = entry.Entity.Node;
            if (!changes.ContainsKey(node)) changes[node] = new ArrayList();
            ((ArrayList)changes[node]).Add(entry);
            // Outside a batch each entry is raised on its own, and only if there are listeners.
            if (batch != null) batch.Add(entry);
            else if (OnHistoryEntryAdded != null) OnHistoryEntryAdded(new[] { entry });
        }

        public IChangeHistoryEntry[] GetChangesForNode(INode node)
        {
            ArrayList entries = (ArrayList)changes[node];
            // A node with no changes yields an empty array, never null.
            return entries == null ? new IChangeHistoryEntry[0] : (IChangeHistoryEntry[])entries.ToArray(typeof(IChangeHistoryEntry));
        }

        /// <summary>
        /// Returns the live table rather than a copy, so changes made by the caller affect this
        /// manager.
        /// </summary>
        public Hashtable GetAllChanges() { return changes; }
        /// <summary>
        /// Starting a batch replaces any batch that is still open, and the entries collected in it
        /// are never raised.
        /// </summary>
        public void BeginNodeChangesAddition() { batch = new List<IChangeHistoryEntry>(); }

        public void EndNodeChangesAddition()
        {
            // Raises all collected entries in one event, and nothing if none were collected; batch
            // must have been started first.
            IChangeHistoryEntry[] entries = batch.ToArray();
            batch = null;
            if (entries.Length > 0 && OnHistoryEntryAdded != null) OnHistoryEntryAdded(entries);
        }

        public void RemoveChangesForNode(INode node) { changes.Remove(node); }

        /// <summary>
        /// Events that produce no history entry return null handlers.
        /// </summary>
        public RootNodeInitializationEventHandler RootNodeInitializationListener { get { return null; } }
        /// <summary>
        /// Each read returns a new delegate, so the same handler value cannot later be used to
        /// unsubscribe.
        /// </summary>
        public LinkAddedEventHandler PartAddedListener { get { return link => AddNodeChange(new AdditionHistoryEntry(link, iconFactory)); } }
        public LinkAddedEventHandler SpecificationAddedListener { get { return link => AddNodeChange(new AdditionHistoryEntry(link, iconFactory)); } }
        public AddFromCatalogEventHandler AddPartFromCatalogListener { get { return null; } }
        public AddNewPartEventHandler AddNewPartListener { get { return null; } }
        public PartReplacedEventHandler PartReplacedListener { get { return (oldLink, newLink) => AddNodeChange(new ReplacementHistoryEntry(oldLink, newLink, iconFactory)); } }
        public LinkDeletedEventHandler LinkDeletedListener { get { return link => AddNodeChange(new DeletionHistoryEntry(link, iconFactory)); } }
        public RefreshTreeEventHandler RefreshTreeListener { get { return null; } }
        /// <summary>
        /// Splits the edit arguments into parallel arrays of (node, attribute) pairs and new
        /// values, so Modified records the whole edit as one batch.
        /// </summary>
        public LinksAttributesChangedEventHandler LinkUpdateListener { get { return args => Modified(Array.ConvertAll(args, a => new KeyValuePair<INode, IAttributeDefinition>(a.Link, a.AttributeDefinition)), Array.ConvertAll(args, a => a.NewValue)); } }
        public NodesAttributesChangedEventHandler NodeUpdateListener { get { return args => Modified(Array.ConvertAll(args, a => new KeyValuePair<INode, IAttributeDefinition>(a.Node, a.AttributeDefinition)), Array.ConvertAll(args, a => a.NewValue)); } }

        private void Modified(KeyValuePair<INode, IAttributeDefinition>[] edited, object[] newValues)
        {
            BeginNodeChangesAddition();
            for (int i = 0; i < edited.Length; i++)
                AddNodeChange(new ModificationHistoryEntry(edited[i].Key, edited[i].Value.Name, null, newValues[i], iconFactory));
            EndNodeChangesAddition();
        }
    }

    /// <summary>
    /// Find in the tree: the find dialog's request is looked for in the rows after the focused one (or in
    /// all rows from the root), in the requested column or in every column; the first match is reported.
    /// </summary>
    public class FindItemLogic : IFindItemLogic
    {
        private readonly IFindItemUILogic findItemUILogic;
        private readonly ITreeDataStorage treeDataStorage;
        private readonly IAttributeValueComparerFactory comparerFactory;
        private readonly Func<ITreeViewNode> focusedTreeNode;

        public event ItemFoundEventHandler OnItemFound;
        public event ItemNotFoundEventHandler OnItemNotFound;

        public FindItemLogic(IFindItemUILogic findItemUILogic, ITreeDataStorage treeDataStorage, IAttributeValueComparerFactory comparerFactory, Func<ITreeViewNode> focusedTreeNode)
        {
            this.findItemUILogic = findItemUILogic;
            this.treeDataStorage = treeDataStorage;
            this.comparerFactory = comparerFactory;
            this.focusedTreeNode = focusedTreeNode;
            // Subscribes here, so every request coming from the dialog logic runs Find.
            findItemUILogic.OnFindItemRequest += Find;
        }

        public void Activate()
        {
            findItemUILogic.Activate();
        }

        private void Find(FindItemRequest request)
        {
            // The focus is read fresh on each search.
            ITreeViewNode start = focusedTreeNode();
            var rows = new List<ITreeViewNode>();
            // Rows are taken as each root followed by all its descendants depth first; GetChildren
            // with level 0 reads any levels not yet loaded.
            foreach (ITreeViewNode row in treeDataStorage.GetTreeViewNodes())
                if (treeDataStorage.GetParentTreeViewNode(row) == null)
                {
                    rows.Add(row);
                    rows.AddRange(treeDataStorage.GetChildren(row, 0));
                }
            // The search starts after the focused row. With no focus, or a focused row missing
            // from the list (IndexOf gives -1), it starts at 0.
            int from = start == null ? 0 : rows.IndexOf(start) + 1;
            // There is no wrap-around, so rows before the focused one are not searched.
            for (int i = from; i < rows.Count; i++)
                foreach (IDisplayAttributeDefinition definition in rows[i].DisplayNode.DisplayAttributeDefinitions)
                    if ((request.DisplayAttributeDefinition == null || request.DisplayAttributeDefinition.Id == definition.Id)
                        && comparerFactory.CreateComparer(definition).Compare(request, rows[i].DisplayNode.DisplayAttributes[definition.Id]))
                    {
                        // Only the first match is reported.
                        if (OnItemFound != null) OnItemFound(rows[i], false);
                        return;
                    }
            if (OnItemNotFound != null) OnItemNotFound(true);
        }
    }
}

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>The icons of the change history entries: the images are not shipped, so each entry has none.</summary>
    public class ChangesHistoryIconFactory : IChangesHistoryIconFactory
    {
        public IIcon GetIcon(IChangeHistoryEntry changeHistoryEntry)
        {
            return new NullIcon();
        }
    }
}

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// The find dialog's logic: it offers the columns by name, keeps what the user typed and ticked, and on
    /// each "find next" hands on a request for that value (in the chosen column, or in all when none is chosen).
    /// </summary>
    public class FindItemUILogic : IFindItemUILogic
    {
        private readonly IFindItemUI findItemUI;
        private readonly IDisplayAttributeDefinition[] definitions;
        /// <summary>
        /// Latest values reported by the dialog; they stay null or false until their events fire.
        /// </summary>
        private string valueToFind, attributeName;
        private bool matchCase, matchWholeWords;

        public event FindItemEventHandler OnFindItemRequest;

        public FindItemUILogic(IFindItemUI findItemUI, IDisplayAttributeDefinition[] definitions)
        {
            this.findItemUI = findItemUI;
            this.definitions = definitions;
            findItemUI.OnValueToFindChanged += value => valueToFind = value;
            findItemUI.OnSelectedAttributeChanged += name => attributeName = name;
            findItemUI.OnMatchCaseFlagChanged += value => matchCase = value;
            findItemUI.OnMatchWholeWordsFlagChanged += value => matchWholeWords = value;
            // Each "find next" builds a new request from the values held at that moment.
            findItemUI.OnFindItemRequest += () => { if (OnFindItemRequest != null) OnFindItemRequest(CreateFindItemRequestObject()); };
        }

        public void Activate()
        {
            // The dialog lists the captions in the order of the definitions.
            findItemUI.SetAttributesNames(Array.ConvertAll(definitions, d => d.DisplayName));
            findItemUI.ShowSessionDialog();
        }

        public FindItemRequest CreateFindItemRequestObject()
        {
            return new FindItemRequest(valueToFind)
            {
                MatchCase = matchCase,
                MatchWholeWords = matchWholeWords,
                DisplayAttributeDefinition = Array.Find(definitions, d => d.DisplayName == attributeName)
            };
        }
    }
}
