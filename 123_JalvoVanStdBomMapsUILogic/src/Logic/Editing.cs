/*
 * Keeps the editor's current selection of a node mapping, a link mapping under it and a mapper,
 * and reports changes to it through events. MappingEditorLogic edits the mapping and pushes fresh
 * arrays to registered views; after an add it refreshes first and selects after, so views react to
 * the selection with the new item already listed. The tree, relation-link and conditions logics
 * subscribe to selection events to redisplay, and turn user choices back into selection or model
 * calls. Node and link editing adapters share one type-choosing window logic and hold the newly
 * created mapping until that window applies.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Model.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic
{
    /// <summary>The node mapping, link mapping and mapper selected in the editor; tells the listeners.</summary>
    public class SelectionManager : ISelectionManager, ISelectionManagement
    {
        /// <summary>
        /// linkMapping is non-null only after SetLinkMappingSelection, and nodeMapping then holds
        /// its parent; both setters reset mapper.
        /// </summary>
        private INodeMapping nodeMapping, linkMapping;
        private IMapper mapper;

        public event NodeMappingSelectionChangedEventHandler OnSelectionChanged;
        public event LinkMappingSelectionChangedEventHandler OnSelectedLinkMappingChanged;
        public event MapperSelectionChangedEventHandler OnSelectedMapperChanged;
        /// <summary>
        /// Raised by Clear; every RegisterListener overload also adds to it, so an object
        /// registered through two overloads gets its ClearSelectionListener invoked twice per
        /// Clear.
        /// </summary>
        public event ClearSelectionEventHandler OnClearSelection;

        /// <summary>
        /// Drops the link and mapper selections, so EditedNodeMapping-style lookups afterwards fall
        /// back to this node mapping; only OnSelectionChanged listeners are told.
        /// </summary>
        public void SetSelection(INodeMapping nodeMapping)
        {
            this.nodeMapping = nodeMapping;
            linkMapping = null;
            mapper = null;
            // The null check avoids a NullReferenceException when no listener has subscribed.
            if (OnSelectionChanged != null) OnSelectionChanged(nodeMapping);
        }

        /// <summary>
        /// Keeps the parent with the link so GetSelection still returns the parent, which link
        /// deletion and addition need. Only link listeners are raised, so node-selection listeners
        /// keep their last display.
        /// </summary>
        public void SetLinkMappingSelection(INodeMapping nodeMapping, INodeMapping linkMapping)
        {
            this.nodeMapping = nodeMapping;
            this.linkMapping = linkMapping;
            mapper = null;
            if (OnSelectedLinkMappingChanged != null) OnSelectedLinkMappingChanged(nodeMapping, linkMapping);
        }

        /// <summary>
        /// Leaves node and link selections as they are, because the mapper belongs to whichever of
        /// them is being edited.
        /// </summary>
        public void SetMapperSelection(IMapper mapper)
        {
            this.mapper = mapper;
            if (OnSelectedMapperChanged != null) OnSelectedMapperChanged(mapper);
        }

        public INodeMapping GetSelection() { return nodeMapping; }
        public INodeMapping GetSelectedLinkMapping() { return linkMapping; }
        public IMapper GetSelectedMapper() { return mapper; }

        public void Clear()
        {
            // Chained assignment clears both node and link selection together.
            nodeMapping = linkMapping = null;
            mapper = null;
            if (OnClearSelection != null) OnClearSelection();
        }

        /// <summary>
        /// Each overload wires one change event plus the shared clear event, so every listener kind
        /// is also reset on Clear.
        /// </summary>
        public void RegisterListener(INodeMappingSelectionListener listener)
        {
            OnSelectionChanged += listener.NodeMappingSelectionChangedListener;
            OnClearSelection += listener.ClearSelectionListener;
        }

        public void RegisterListener(ILinkMappingSelectionListener listener)
        {
            OnSelectedLinkMappingChanged += listener.LinkMappingSelectionChangedListener;
            OnClearSelection += listener.ClearSelectionListener;
        }

        public void RegisterListener(IMapperSelectionListener listener)
        {
            OnSelectedMapperChanged += listener.MapperSelectionChangedListener;
            OnClearSelection += listener.ClearSelectionListener;
        }
    }

    /// <summary>Changes the edited mapping (node mappings, link mappings, mappers) and tells the views to refresh.</summary>
    public class MappingEditorLogic : IMappingEditorLogic, IRefreshNodeMappingsManagement, IRefreshLinkMappingsManagement, IRefreshMappersManagement
    {
        private readonly ISelectionManager selectionManager;
        /// <summary>
        /// Private events: handlers can only be added through the RegisterListener overloads.
        /// </summary>
        private event RefreshNodeMappingsEventHandler refreshNodeMappings;
        private event RefreshLinkMappingsEventHandler refreshLinkMappings;
        private event RefreshMappersEventHandler refreshMappers;

        public MappingEditorLogic(ISelectionManager selectionManager) { this.selectionManager = selectionManager; }

        /// <summary>
        /// Null until SetMapping; AddNodeMapping, DeleteNodeMapping and the node refresh
        /// dereference it, so SetMapping must run first.
        /// </summary>
        public IEditableMapping Mapping { get; private set; }

        /// <summary>
        /// Selection is cleared before the refresh, so selection listeners empty their panes before
        /// the tree shows the new mapping's contents.
        /// </summary>
        public void SetMapping(IEditableMapping mapping)
        {
            Mapping = mapping;
            selectionManager.Clear();
            RefreshNodeMappings();
        }

        /// <summary>
        /// Refresh comes before selecting, so the tree already contains the new node mapping when
        /// selection listeners run.
        /// </summary>
        public void AddNodeMapping(INodeMapping nodeMapping)
        {
            Mapping.AddNodeMapping(nodeMapping);
            RefreshNodeMappings();
            selectionManager.SetSelection(nodeMapping);
        }

        /// <summary>
        /// The removed mapping cannot stay selected, so the whole selection, including any link or
        /// mapper, is cleared before the tree is rebuilt.
        /// </summary>
        public void DeleteNodeMapping(INodeMapping nodeMapping)
        {
            Mapping.RemoveNodeMapping(nodeMapping);
            selectionManager.Clear();
            RefreshNodeMappings();
        }

        /// <summary>
        /// Only link-mapping listeners are refreshed, given the parent; then the new link is
        /// selected under that parent.
        /// </summary>
        public void AddLinkMapping(INodeMapping nodeMapping, INodeMapping linkMapping)
        {
            nodeMapping.AddLinkMapping(linkMapping);
            if (refreshLinkMappings != null) refreshLinkMappings(nodeMapping);
            selectionManager.SetLinkMappingSelection(nodeMapping, linkMapping);
        }

        /// <summary>
        /// After removal the parent becomes the selection again, which also clears the link and
        /// mapper selections.
        /// </summary>
        public void DeleteLinkMapping(INodeMapping nodeMapping, INodeMapping linkMapping)
        {
            nodeMapping.RemoveLinkMapping(linkMapping);
            if (refreshLinkMappings != null) refreshLinkMappings(nodeMapping);
            selectionManager.SetSelection(nodeMapping);
        }

        /// <summary>The mapper goes to the selected link mapping, else to the selected node mapping.</summary>
        public void AddMapper(IMapper mapper)
        {
            // With nothing selected the target is null and reading Mappers throws a
            // NullReferenceException.
            INodeMapping target = EditedNodeMapping();
            target.Mappers.Add(mapper);
            RefreshMappers(target);
            // The node or link selection is left unchanged, so a later DeleteMapper resolves to
            // the same target.
            selectionManager.SetMapperSelection(mapper);
        }

        public void DeleteMapper(IMapper mapper)
        {
            // Resolved the same way as in AddMapper, so Remove only finds mappers held by the
            // currently edited link or node mapping.
            INodeMapping target = EditedNodeMapping();
            target.Mappers.Remove(mapper);
            RefreshMappers(target);
        }

        private INodeMapping EditedNodeMapping()
        {
            // Example: link selected gives the link; only a node mapping selected gives that node
            // mapping; nothing selected gives null.
            return selectionManager.GetSelectedLinkMapping() ?? selectionManager.GetSelection();
        }

        private void RefreshMappers(INodeMapping nodeMapping)
        {
            // The mappers are copied into a new array, so listeners hold a snapshot that later Add
            // or Remove calls on Mappers do not change.
            if (refreshMappers != null) refreshMappers(new List<IMapper>(nodeMapping.Mappers).ToArray());
        }

        private void RefreshNodeMappings()
        {
            List<INodeMapping> nodeMappings = new List<INodeMapping>();
            // The editable mapping is itself enumerated to collect its node mappings in order.
            foreach (INodeMapping nodeMapping in Mapping) nodeMappings.Add(nodeMapping);
            if (refreshNodeMappings != null) refreshNodeMappings(nodeMappings.ToArray());
        }

        public void RegisterListener(IRefreshNodeMappingsListener listener) { refreshNodeMappings += listener.RefreshNodeMappingsHandler; }
        public void RegisterListener(IRefreshLinkMappingsListener listener) { refreshLinkMappings += listener.RefreshLinkMappingsHandler; }
        public void RegisterListener(IRefreshMappersListener listener) { refreshMappers += listener.RefreshMappersHandler; }
    }

    /// <summary>Hands the mapping the edit window opens to the mapping editor logic.</summary>
    public class MappingSelectionAdapter
    {
        public MappingSelectionAdapter(IMappingEditorLogic mappingEditorLogic, IEditMappingUILogic editMappingUILogic)
        {
            // Nothing else is done: from construction on, every OnMappingChanged of the edit
            // window calls SetMapping, which replaces the mapping and clears the selection.
            editMappingUILogic.OnMappingChanged += mappingEditorLogic.SetMapping;
        }
    }

    /// <summary>The relation link of the selected node mapping, chosen among the link types.</summary>
    public class RelationLinkUILogic
    {
        private readonly IRelationLinkUI ui;
        private readonly ISelectionManager selectionManager;
        /// <summary>
        /// Read once at construction; a UI list index is a position in this list.
        /// </summary>
        private readonly List<INodeType> linkTypes;

        public RelationLinkUILogic(IRelationLinkUI relationLinkUI, ISelectionManager selectionManager, ILinkTypesProvider linkTypesProvider)
        {
            ui = relationLinkUI;
            this.selectionManager = selectionManager;
            linkTypes = new List<INodeType>(linkTypesProvider.GetLinkTypes());
            // Only node-mapping selection refreshes this view; selecting a link mapping does not.
            selectionManager.OnSelectionChanged += Show;
            // On clear the list is emptied and made read-only until a node mapping is selected
            // again.
            selectionManager.OnClearSelection += delegate { ui.Clear(); ui.Editable = false; };
            ui.OnRelationLinkChanged += delegate(int index)
            {
                INodeMapping nodeMapping = selectionManager.GetSelection();
                // Out-of-range indexes, such as -1 when no entry is chosen, are ignored: with
                // three link types only 0 to 2 apply. The as-cast stores null when the entry is
                // not an ILinkNodeType.
                if (nodeMapping != null && index >= 0 && index < linkTypes.Count)
                    nodeMapping.RelationLinkType = linkTypes[index] as ILinkNodeType;
            };
        }

        private void Show(INodeMapping nodeMapping)
        {
            ui.Clear();
            // The whole name list is rebuilt on every display, in the same order as linkTypes.
            ui.SetRelationLinksList(linkTypes.ConvertAll<string>(delegate(INodeType t) { return t.Name; }));
            // Whether the choice can be changed follows the selected node mapping's
            // SupportsRelationLink.
            ui.Editable = nodeMapping.SupportsRelationLink;
            // No link type and a type missing from the list both give -1, so no entry is shown
            // active.
            ui.SetActiveRelationLink(nodeMapping.RelationLinkType == null ? -1 : linkTypes.IndexOf(nodeMapping.RelationLinkType));
        }
    }

    /// <summary>
    /// One row of the mapping tree; Text is shown through ToString, and Children holds the rows of
    /// link mappings under a node mapping.
    /// </summary>
    public class NodeMappingDisplayNode : INodeMappingDisplayNode
    {
        /// <summary>
        /// Children returns this same list, so callers fill it in place, as SetNodeMappings does.
        /// </summary>
        private readonly List<INodeMappingDisplayNode> children = new List<INodeMappingDisplayNode>();
        public string Text { get; set; }
        public INodeMapping NodeMapping { get; set; }
        public object Icon { get; set; }
        public List<INodeMappingDisplayNode> Children { get { return children; } }
        public override string ToString() { return Text; }
    }

    /// <summary>
    /// One row of the attribute mapping list, carrying the mapper it stands for and its icon.
    /// </summary>
    public class MapperDisplayNode : IMapperDisplayNode
    {
        public string Text { get; set; }
        public IMapper Mapper { get; set; }
        public object Icon { get; set; }
        public override string ToString() { return Text; }
    }

    /// <summary>
    /// Node and link rows are the same class and differ only in the icon fetched by its key string.
    /// </summary>
    public class NodeMappingDisplayNodeFactory : INodeMappingDisplayNodeFactory
    {
        private readonly IMappingIconFactory iconFactory;
        public NodeMappingDisplayNodeFactory(IMappingIconFactory iconFactory) { this.iconFactory = iconFactory; }
        public INodeMappingDisplayNode CreateNodeMappingDisplayNode() { return new NodeMappingDisplayNode { Icon = iconFactory.GetIcon("NodeMapping") }; }
        public INodeMappingDisplayNode CreateLinkMappingDisplayNode() { return new NodeMappingDisplayNode { Icon = iconFactory.GetIcon("LinkMapping") }; }
    }

    /// <summary>
    /// Each mapper kind gets its own icon key; the node type is the same for all three.
    /// </summary>
    public class MapperDisplayNodeFactory : IMapperDisplayNodeFactory
    {
        private readonly IMappingIconFactory iconFactory;
        public MapperDisplayNodeFactory(IMappingIconFactory iconFactory) { this.iconFactory = iconFactory; }
        public IMapperDisplayNode CreateCopyMapperDisplayNode() { return new MapperDisplayNode { Icon = iconFactory.GetIcon("CopyMapper") }; }
        public IMapperDisplayNode CreateDefaultValueMapperDisplayNode() { return new MapperDisplayNode { Icon = iconFactory.GetIcon("DefaultValueMapper") }; }
        public IMapperDisplayNode CreateSequenceMapperDisplayNode() { return new MapperDisplayNode { Icon = iconFactory.GetIcon("SequenceMapper") }; }
    }

    /// <summary>The tree of node mappings (link mappings under them) of the edited mapping.</summary>
    public class NodeMappingUILogic : INodeMappingUILogic, IRefreshNodeMappingsListener, IRefreshLinkMappingsListener
    {
        private readonly INodeMappingUI ui;
        private readonly IContextActionsManager contextActionsManager;
        private readonly INodeMappingDisplayNodeFactory displayNodeFactory;
        /// <summary>
        /// The last array received; starting empty means a rebuild before any refresh shows an
        /// empty tree.
        /// </summary>
        private INodeMapping[] nodeMappings = new INodeMapping[0];

        public event DeleteNodeMappingEventHandler OnDeleteNodeMapping;
        public event DeleteLinkMappingEventHandler OnDeleteLinkMapping;

        public NodeMappingUILogic(INodeMappingUI nodeMappingUI, IContextActionsManager contextActionsManager, ISelectionManager selectionManager,
            INodeMappingDisplayNodeFactory displayNodeFactory, IMappingIconFactory iconFactory, INodeMappingConditionsLogic conditionsLogic)
        {
            ui = nodeMappingUI;
            this.contextActionsManager = contextActionsManager;
            this.displayNodeFactory = displayNodeFactory;
            // The selection is set before CollectActions, so recomputed context actions see the
            // new selection.
            ui.OnSelectedNodeMappingChanged += delegate(INodeMappingDisplayNode node)
            {
                selectionManager.SetSelection(node.NodeMapping);
                contextActionsManager.CollectActions();
            };
            // The event hands over the link row first and its parent second; the selection manager
            // takes them as parent then link.
            ui.OnSelectedLinkMappingChanged += delegate(INodeMappingDisplayNode link, INodeMappingDisplayNode node)
            {
                selectionManager.SetLinkMappingSelection(node.NodeMapping, link.NodeMapping);
                contextActionsManager.CollectActions();
            };
        }

        /// <summary>
        /// Builds a two-level tree: each node mapping becomes a top row, and each of its link
        /// mappings a child row.
        /// </summary>
        public void SetNodeMappings(INodeMapping[] nodeMappings)
        {
            this.nodeMappings = nodeMappings;
            List<INodeMappingDisplayNode> nodes = new List<INodeMappingDisplayNode>();
            foreach (INodeMapping nodeMapping in nodeMappings)
            {
                INodeMappingDisplayNode node = Fill(displayNodeFactory.CreateNodeMappingDisplayNode(), nodeMapping);
                // The enumerator is non-generic, so each item is cast; an item that is not an
                // INodeMapping throws InvalidCastException.
                System.Collections.IEnumerator links = nodeMapping.GetLinkMappingsEnumerator();
                while (links.MoveNext())
                    node.Children.Add(Fill(displayNodeFactory.CreateLinkMappingDisplayNode(), (INodeMapping)links.Current));
                nodes.Add(node);
            }
            ui.SetNodeMappings(nodes.ToArray());
            // Context actions are recollected after the tree is replaced, since the shown items
            // changed.
            contextActionsManager.CollectActions();
        }

        /// <summary>
        /// The argument is not used: the whole tree is rebuilt from the stored array.
        /// </summary>
        public void ExpandNodeMapping(INodeMapping nodeMapping) { SetNodeMappings(nodeMappings); }

        private static INodeMappingDisplayNode Fill(INodeMappingDisplayNode node, INodeMapping nodeMapping)
        {
            node.NodeMapping = nodeMapping;
            // Example: source "Order" and target "Invoice" give "Order -> Invoice"; a newly
            // created mapping with no types gives "? -> ?".
            node.Text = TypeName(nodeMapping.SourceNodeType) + " -> " + TypeName(nodeMapping.TargetNodeType);
            return node;
        }

        /// <summary>
        /// Internal so the type-choosing window logic can use the same "?" rule for its lists.
        /// </summary>
        internal static string TypeName(INodeType nodeType) { return nodeType == null ? "?" : nodeType.Name; }

        /// <summary>
        /// Returns SetNodeMappings as the handler, so a node refresh replaces the stored array and
        /// rebuilds the tree.
        /// </summary>
        public RefreshNodeMappingsEventHandler RefreshNodeMappingsHandler { get { return SetNodeMappings; } }
        /// <summary>
        /// The node mapping passed in is ignored; the full tree is rebuilt, which reads each node
        /// mapping's link mappings again.
        /// </summary>
        public RefreshLinkMappingsEventHandler RefreshLinkMappingsHandler { get { return delegate { SetNodeMappings(nodeMappings); }; } }
    }

    /// <summary>The window where the source and target types of a new node or link mapping are chosen.</summary>
    public class NodeMappingEditorUILogic : INodeMappingEditorUILogic
    {
        private readonly INodeMappingEditorUI ui;
        /// <summary>
        /// Position i in each array matches entry i of the matching UI list filled in Open.
        /// </summary>
        private INodeType[] sourceNodeTypes = new INodeType[0], targetNodeTypes = new INodeType[0];
        /// <summary>
        /// Set only between Open and apply or cancel; the UI handlers do nothing while it is null.
        /// </summary>
        private IEditableNodeMapping edited;

        public event NodeMappingCreatedEventHandler OnNodeMappingCreated;
        public event NodeMappingCreationCanceledEventHandler OnNodeMappingCreationCanceled;

        public NodeMappingEditorUILogic(INodeMappingEditorUI nodeMappingEditorUI)
        {
            ui = nodeMappingEditorUI;
            // The index from the UI is used directly as a position in the arrays given to the UI
            // at Open.
            ui.OnSelectedSourceNodeTypeChanged += delegate(int i) { if (edited != null) edited.SetSourceNodeType(sourceNodeTypes[i]); };
            ui.OnSelectedTargetNodeTypeChanged += delegate(int i) { if (edited != null) edited.SetTargetNodeType(targetNodeTypes[i]); };
            ui.OnApplyChanges += delegate
            {
                // edited is cleared before the checks, so the edit ends even when a type is
                // missing; such an apply then calls neither ApplyChanges nor CancelChanges and
                // raises no event.
                IEditableNodeMapping done = edited;
                edited = null;
                if (done == null || done.SourceNodeType == null || done.TargetNodeType == null) return;
                done.ApplyChanges();
                // Raised after ApplyChanges, so subscribers receive a mapping with its chosen
                // types applied.
                if (OnNodeMappingCreated != null) OnNodeMappingCreated(done);
            };
            ui.OnCancelChanges += delegate
            {
                // A cancel with no edit in progress does nothing and raises no event.
                if (edited == null) return;
                edited.CancelChanges();
                edited = null;
                if (OnNodeMappingCreationCanceled != null) OnNodeMappingCreationCanceled();
            };
        }

        /// <summary>
        /// Only stores the arrays; the UI receives them at the next Open, so the last call before
        /// Open decides the lists.
        /// </summary>
        public void SetNodeTypes(INodeType[] sourceNodeTypes, INodeType[] targetNodeTypes)
        {
            this.sourceNodeTypes = sourceNodeTypes;
            this.targetNodeTypes = targetNodeTypes;
        }

        /// <summary>The node and link mapping editors share one window: each gives it its own types when it opens.</summary>
        public void Open(IEditableNodeMapping newEditableNodeMapping)
        {
            // Null types are listed as "?", using the tree's naming rule.
            ui.SetSourceNodeTypes(Array.ConvertAll<INodeType, string>(sourceNodeTypes, NodeMappingUILogic.TypeName));
            ui.SetTargetNodeTypes(Array.ConvertAll<INodeType, string>(targetNodeTypes, NodeMappingUILogic.TypeName));
            // edited is set after the lists are filled and before the window opens, so selection
            // events while filling are ignored.
            edited = newEditableNodeMapping;
            ui.Open();
        }

        public bool IsOpened() { return ui.IsEditorOpened(); }
    }

    /// <summary>Adds a node mapping between two node types to the edited mapping, or deletes the selected one.</summary>
    public class NodeMappingEditingAdapter : INodeMappingEditingAdapter
    {
        protected readonly IMappingEditorLogic mappingEditorLogic;
        protected readonly INodeMappingEditorUILogic editorUILogic;
        protected readonly ISelectionManager selectionManager;
        /// <summary>
        /// Holds the mapping made by OpenAdditionEditor until the creation event adds it; it is
        /// then set back to null.
        /// </summary>
        private INodeMapping created;

        public NodeMappingEditingAdapter(IMappingEditorLogic mappingEditorLogic, INodeMappingEditorUILogic editorUILogic, INodeMappingUILogic nodeMappingUILogic, ISelectionManager selectionManager, INodeTypesProvider nodeTypesProvider)
            : this(mappingEditorLogic, editorUILogic, selectionManager)
        {
            // The same node types fill both the source and the target list.
            INodeType[] nodeTypes = nodeTypesProvider.GetNodeTypes();
            editorUILogic.SetNodeTypes(nodeTypes, nodeTypes);
        }

        protected NodeMappingEditingAdapter(IMappingEditorLogic mappingEditorLogic, INodeMappingEditorUILogic editorUILogic, ISelectionManager selectionManager)
        {
            this.mappingEditorLogic = mappingEditorLogic;
            this.editorUILogic = editorUILogic;
            this.selectionManager = selectionManager;
            // The event argument is not used; the adapter adds its own stored mapping, which the
            // editable wrapper changed while the window was open. Every adapter subscribed to the
            // same window logic runs this, but only one holding a mapping adds.
            editorUILogic.OnNodeMappingCreated += delegate
            {
                if (created != null) Add(created);
                created = null;
            };
        }

        public void OpenAdditionEditor()
        {
            // Created with no types; the window's source and target choices set them through the
            // editable wrapper.
            created = NodeMapping.Create(null, null, null, null);
            editorUILogic.Open(new EditableNodeMapping(created));
        }

        /// <summary>
        /// Deletes the selected node mapping directly, without opening anything; with no selection
        /// nothing happens.
        /// </summary>
        public virtual void OpenDeletionEditor()
        {
            if (selectionManager.GetSelection() != null)
                mappingEditorLogic.DeleteNodeMapping(selectionManager.GetSelection());
        }

        public bool IsOpened() { return editorUILogic.IsOpened(); }

        /// <summary>
        /// The hook the link adapter overrides to add under the selected node mapping instead.
        /// </summary>
        protected virtual void Add(INodeMapping nodeMapping) { mappingEditorLogic.AddNodeMapping(nodeMapping); }
    }

    /// <summary>Adds a mapping between two link types under the selected node mapping, or deletes the selected link mapping.</summary>
    public class LinkMappingEditingAdapter : NodeMappingEditingAdapter
    {
        /// <summary>
        /// The protected base constructor is used, so only link types, not node types, are given to
        /// the window logic.
        /// </summary>
        public LinkMappingEditingAdapter(IMappingEditorLogic mappingEditorLogic, INodeMappingEditorUILogic editorUILogic, INodeMappingUILogic nodeMappingUILogic, ISelectionManager selectionManager, ILinkTypesProvider linkTypesProvider)
            : base(mappingEditorLogic, editorUILogic, selectionManager)
        {
            INodeType[] linkTypes = linkTypesProvider.GetLinkTypes();
            editorUILogic.SetNodeTypes(linkTypes, linkTypes);
        }

        /// <summary>
        /// A link mapping must be selected; GetSelection then returns its parent, because both are
        /// set together.
        /// </summary>
        public override void OpenDeletionEditor()
        {
            if (selectionManager.GetSelectedLinkMapping() != null)
                mappingEditorLogic.DeleteLinkMapping(selectionManager.GetSelection(), selectionManager.GetSelectedLinkMapping());
        }

        /// <summary>
        /// With no node mapping selected the created link mapping is dropped; with a link selected
        /// it goes under that link's parent.
        /// </summary>
        protected override void Add(INodeMapping linkMapping)
        {
            if (selectionManager.GetSelection() != null)
                mappingEditorLogic.AddLinkMapping(selectionManager.GetSelection(), linkMapping);
        }
    }

    /// <summary>The conditions of the selected node (or link) mapping: add one from attribute, operator and value, delete the chosen one.</summary>
    public class NodeMappingConditionsUILogic
    {
        private readonly INodeMappingConditionsLogic conditionsLogic;
        private readonly INodeMappingConditionsUI ui;
        private readonly ISelectionManager selectionManager;
        private readonly ConditionOperator[] operators;
        /// <summary>
        /// Filled in the same order as the condition texts, so the UI's selected index finds the
        /// matching condition here.
        /// </summary>
        private readonly List<IAttributesCondition> shown = new List<IAttributesCondition>();

        public NodeMappingConditionsUILogic(INodeMappingConditionsLogic conditionsLogic, INodeMappingConditionsUI ui, ILookupFactory lookupFactory, IReferenceFactory referenceFactory,
            ISelectionManager selectionManager, global::JalvoVan.Std.Bom.UI.Logic.Interfaces.IEditorsFactory editorsFactory, IOperatorsFactory operatorsFactory, ITranslator translator, IBomFormats formats)
        {
            this.conditionsLogic = conditionsLogic;
            this.ui = ui;
            this.selectionManager = selectionManager;
            // Operator order here matches the UI list, so ChosenOperator is used as an index into
            // this array.
            operators = operatorsFactory.GetOperators();
            ui.SetOperators(Array.ConvertAll<ConditionOperator, string>(operators, delegate(ConditionOperator o) { return o.ToString(); }));
            // The list is redrawn after node or link selection changes and after the conditions
            // logic reports an add or a delete.
            selectionManager.OnSelectionChanged += delegate { Show(); };
            selectionManager.OnSelectedLinkMappingChanged += delegate { Show(); };
            conditionsLogic.OnNewConditionAdded += delegate { Show(); };
            conditionsLogic.OnConditionsDeleted += delegate { Show(); };
            ui.OnAddConditionRequest += delegate
            {
                // Needs an edited mapping, a chosen attribute and a chosen operator; otherwise the
                // request is ignored.
                if (Edited() != null && ui.ChosenAttribute != null && ui.ChosenOperator >= 0)
                    conditionsLogic.AddNewNodeMappingCondition(Edited(), ui.ChosenAttribute, operators[ui.ChosenOperator], ui.ConditionalValue);
            };
            ui.OnDeleteConditionRequest += delegate
            {
                int index = ui.SelectedCondition;
                if (Edited() == null || index < 0 || index >= shown.Count) return;
                // The one chosen condition is wrapped in a new collection because the delete call
                // takes a set of conditions.
                IAttributesConditions removed = new global::JalvoVan.Std.Data.AttributesConditions();
                removed.Add(shown[index]);
                conditionsLogic.DeleteMappingConditions(Edited(), removed);
            };
        }

        /// <summary>
        /// Same rule as the editor's target choice: the selected link mapping, else the selected
        /// node mapping, else null.
        /// </summary>
        private INodeMapping Edited() { return selectionManager.GetSelectedLinkMapping() ?? selectionManager.GetSelection(); }

        /// <summary>
        /// Attribute names come from the edited mapping's source type; each attribute condition
        /// inside each mapping condition becomes one line joining its name, operator and value with
        /// single spaces.
        /// </summary>
        private void Show()
        {
            shown.Clear();
            List<string> texts = new List<string>();
            INodeMapping nodeMapping = Edited();
            List<string> attributes = new List<string>();
            if (nodeMapping != null && nodeMapping.SourceNodeType != null)
                foreach (IAttributeDefinition definition in nodeMapping.SourceNodeType.AttributeDefinitions)
                    attributes.Add(definition.Name);
            if (nodeMapping != null && nodeMapping.MappingConditions != null)
                foreach (IMappingCondition condition in nodeMapping.MappingConditions)
                    foreach (IAttributesCondition attributesCondition in condition.AttributesConditions)
                    {
                        // shown and texts grow together, so UI line i is shown[i].
                        shown.Add(attributesCondition);
                        texts.Add(attributesCondition.AttributeName + " " + attributesCondition.Operator + " " + attributesCondition.ConditionalValue);
                    }
            ui.SetAttributes(attributes.ToArray());
            ui.SetConditions(texts.ToArray());
        }
    }

    /// <summary>
    /// The attribute mapping list: one list for the copy, default value and sequence mappers of the
    /// selected node mapping, so it is the view of all three mapper UI logics.
    /// </summary>
    public class AttributeMappingUILogic : ICopyMapperUI, IDefaultValueMapperUI, ISequenceMapperUI
    {
        private readonly IAttributeMappingUI ui;
        private readonly IContextActionsManager contextActionsManager;
        /// <summary>
        /// One list per mapper kind; the displayed list is copy nodes, then default value nodes,
        /// then sequence nodes.
        /// </summary>
        private readonly List<IMapperDisplayNode> copyNodes = new List<IMapperDisplayNode>(), defaultValueNodes = new List<IMapperDisplayNode>(), sequenceNodes = new List<IMapperDisplayNode>();

        public event SelectedMapperChangedEventHandler OnSelectedCopyMapperChanged;
        public event CopyMapperDeletedEventHandler OnCopyMapperDeleted;
        public event SelectedMapperChangedEventHandler OnSelectedDefaultValueMapperChanged;
        public event DefaultValueMapperDeletedEventHandler OnDefaultValueMapperDeleted;
        public event SelectedMapperChangedEventHandler OnSelectedSequenceMapperChanged;
        public event SequenceMapperDeletedEventHandler OnSequenceMapperDeleted;

        public AttributeMappingUILogic(IAttributeMappingUI attributeMappingUI, IContextActionsManager contextActionsManager)
        {
            ui = attributeMappingUI;
            this.contextActionsManager = contextActionsManager;
            ui.OnSelectedMapperChanged += delegate(IMapperDisplayNode node)
            {
                // Routed by which list holds the node; a node in none of the three lists goes to
                // the sequence mapper event.
                SelectedMapperChangedEventHandler handler = copyNodes.Contains(node) ? OnSelectedCopyMapperChanged
                    : defaultValueNodes.Contains(node) ? OnSelectedDefaultValueMapperChanged : OnSelectedSequenceMapperChanged;
                if (handler != null) handler(node);
            };
        }

        /// <summary>
        /// Every add or clear redraws the whole list, so adding n nodes calls SetMappers n times.
        /// </summary>
        public void AddCopyMapper(IMapperDisplayNode node) { copyNodes.Add(node); Show(); }
        public void ClearCopyMappers() { copyNodes.Clear(); Show(); }
        public void SetSelectedCopyMapper(IMapperDisplayNode node) { }
        public void AddDefaultValueMapper(IMapperDisplayNode node) { defaultValueNodes.Add(node); Show(); }
        public void ClearDefaultValueMappers() { defaultValueNodes.Clear(); Show(); }
        public void SetSelectedDefaultValueMapper(IMapperDisplayNode node) { }
        public void AddSequenceMapper(IMapperDisplayNode node) { sequenceNodes.Add(node); Show(); }
        public void ClearSequenceMappers() { sequenceNodes.Clear(); Show(); }
        public void SetSelectedSequenceMapper(IMapperDisplayNode node) { }

        /// <summary>
        /// Rebuilds the combined list from the three lists, then recollects context actions for the
        /// new contents.
        /// </summary>
        private void Show()
        {
            List<IMapperDisplayNode> all = new List<IMapperDisplayNode>(copyNodes);
            all.AddRange(defaultValueNodes);
            all.AddRange(sequenceNodes);
            ui.SetMappers(all.ToArray());
            contextActionsManager.CollectActions();
        }
    }
}
