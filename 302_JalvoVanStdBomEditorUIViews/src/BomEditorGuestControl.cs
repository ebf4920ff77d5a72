/*
 * Builds a complete BOM editor in the constructor from a PLM session and a product. Node and link
 * factories, storage and a retriever feed both the editor logic and the tree's row store, and the
 * same column list serves the tree, the links tab and the find dialog. The UI reports selection
 * and layout changes to the editor and the preference manager, and the editor reports structure
 * changes to the refresher, the tabs and the history. Each selection change makes the context
 * actions manager collect the commands again, reading them by id from a shared dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalvovan.Std.Bom.UI;
using JalvoVan.Std.Bom.Editor.JalvoVan;
using JalvoVan.Std.Bom.Editor.JalvoVan.Actions;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Actions;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.Model.JalvoVan;
using JalvoVan.Std.Bom.UI;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Bom = JalvoVan.Std.Bom;

namespace JalvoVan.Std.Bom.Editor.UI
{
    /// <summary>
    /// The BOM editor as the PLM client hosts it in its window (SetHostWindow): opened on a product of the
    /// client's session, showing its tree through the hierarchical link class; its commands go to the client's
    /// menus and toolbar (hostMenus.SetContext) each time the selection changes, and the client runs them by
    /// id. The client also gives the editor its preference store, its part query dialog and its message boxes.
    /// </summary>
    public class BomEditorGuestControl : BaseGuestControl
    {
        private readonly BomEditorUI ui;
        private readonly BomEditorLogic editor;
        private readonly TreeDataStorage treeData;
        /// <summary>
        /// The tree's root row, built once for the product and shown again on every refresh.
        /// </summary>
        private readonly ITreeViewNode root;
        private readonly ContextActionsManager contextActionsManager;
        /// <summary>
        /// Commands keyed by their ID; filled by Add and shared with EditorActionsFactory, which
        /// looks them up when the host runs one.
        /// </summary>
        private readonly Dictionary<string, IContextAction> actions = new Dictionary<string, IContextAction>();

        public BomEditorGuestControl(ISmSession session, ISmObject product, string linkClassName, string processName,
            Bom.Model.UI.Interfaces.IContextUI hostMenus, IPersistencyStore preferences, INodesSelector partSelector,
            IBomMessageDisplayer messages)
        {
            // The cast requires GuestControl to be a BomEditorUI, which is what CreateGuestControl
            // returns.
            ui = (BomEditorUI)GuestControl;
            new JalvoVanBOMSkinsManager(session).ApplyCurrentSkin();
            // The type factory, node factory and storage are built in this order because each
            // needs the one before it.
            var types = new JalvoVanNodeTypeFactory(session.MetaInfo);
            var nodeFactory = new JalvoVanNodeFactory(types, session.ObjectStore);
            var storage = new JalvoVanNodesStorage(session.ObjectStore, nodeFactory);
            var linkType = new JalvoVanLinkNodeType(session.MetaInfo.get_SmClassByName(linkClassName), types);
            var retriever = new BomNodeRetriever(storage, new Bom.JalvoVan.JalvoVanQueryDefinitionFactory(session.ObjectStore), new JalvoVanConditionTypeFactory(), linkType);
            editor = new BomEditorLogic(storage, nodeFactory, retriever, null, null);
            INode productNode = nodeFactory.CreateNodeFromSmObject(product);
            editor.Initialize(productNode, linkType, linkType);

            // The columns: the part's attributes, then the link's, in the layout the user left them.
            var displayFactory = new BOMEditorDisplayAttributeDefinitionFactory(new EditorsFactory(null, "d"), null);
            var columns = new DisplayAttributeDefinitionCollection();
            columns.AddRange(displayFactory.GetDisplayAttributeDefinitions(productNode.NodeType));
            columns.AddRange(displayFactory.GetDisplayAttributeDefinitions(linkType));
            var persistencyManager = new BufferedPersistencyManager(new DisplayAttributeStorage(), preferences);
            // The default columns are registered under the tree's key before RestorePreferences is
            // asked for the list under that same key.
            persistencyManager.SetDisplayAttributeDefinitions(PersistencyConstants.BOMTreeViewKeyPrefix, columns.ToArray());
            var convertor = new BomEditorAttributeValueConvertor();
            treeData = new TreeDataStorage(retriever, new DisplayNodeFactory(convertor), new JalvoVanIconFactory(session));
            treeData.DisplayAttributeDefinitions = persistencyManager.RestorePreferences(PersistencyConstants.BOMTreeViewKeyPrefix);
            root = treeData.CreateTreeViewNodeForINode(productNode, null);
            // Layout changes only mark the columns as changed; they are written when the editor
            // raises OnStorePreferencesRequest.
            ui.OnLayoutChanged += () => persistencyManager.MarkAttributesAsChanged(PersistencyConstants.BOMTreeViewKeyPrefix);
            editor.OnStorePreferencesRequest += persistencyManager.StorePreferences;
            new BomEditorLayout(ui, editor);
            ui.OnSelectionChanged += editor.SetSelection;
            // Registered before the tree is first shown, so any later structure change redraws it.
            editor.RegisterListener(new TreeRefresher(this));
            ui.ShowTree(treeData, root);

            // The tabs: the links of the selected parts grouped by part, and the structure changes.
            var exceptions = new BomExceptionDisplayer(messages);
            var linksView = new WhereUsedUI();
            var linksLogic = new LinksViewLogic(linksView, retriever, linkType, new DetailViewNodeFactory(convertor), exceptions, displayFactory);
            // The tab uses the columns restored for the tree, so both show the same attributes.
            linksLogic.SetDisplayAttributes(treeData.DisplayAttributeDefinitions);
            var composedOf = new ComposedOfTab(new WhereUsedLogic(linksView, linksLogic, null));
            composedOf.SetControl(linksView);
            editor.RegisterListener(composedOf);
            ui.AddTab(composedOf);
            var history = new ChangesHistoryManager(new ChangesHistoryIconFactory());
            // The history listens both to structure changes and to node changes; the casts choose
            // which kind of listener is registered.
            editor.RegisterListener((ITopologyManagementListener)history);
            editor.RegisterListener((INodeManagementListener)history);
            var historyView = new TopologyChangesHistoryUI();
            var historyTab = new TopologyChangesHistoryTab(history, new TopologyChangesHistoryUILogic(historyView));
            historyTab.SetControl(historyView);
            ui.AddTab(historyTab);

            // The commands.
            var clipboard = new JalvoVanClipboard((ISmRawSession)session, nodeFactory);
            var export = new TreeViewExportProvider(treeData, root, convertor, productNode.NodeType, linkType);
            // The search starts from whichever row is focused when it runs, read through the
            // callback.
            var find = new FindItemLogic(new FindItemUILogic(new FindItemUI(), treeData.DisplayAttributeDefinitions), treeData, new AttributeValueComparerFactory(), () => ui.FocusedTreeNode);
            // A match becomes the focused row; no match shows an error through the client's
            // message boxes.
            find.OnItemFound += (found, alert) => ui.FocusedTreeNode = found;
            find.OnItemNotFound += alert => messages.DisplayError("No item matches the search.");
            var excelExporter = new TreeViewDataExcelExporter(new CachedJalvoVanReferenceFactory(session.ObjectStore));
            editor.OnExportToExcel += file => excelExporter.Export(export, treeData, file);
            // Each action is stored under its ID, so a later action with the same ID would replace
            // an earlier one.
            Add(new CopyAction(editor, clipboard));
            Add(new PasteAction(editor, clipboard, editor, messages));
            Add(new DeleteLinkAction(editor, editor, messages, displayFactory, convertor));
            Add(new ReplaceAction(editor, partSelector, new ReplacePartDialogUILogic(new ReplacePartDialogUI(), new ReplacePartOptionsStorage(preferences)), editor, exceptions));
            Add(new QbaAddAction(editor, partSelector, editor, linkType));
            Add(new InitiateProcessAction(new JalvoVanInitiateProcessOperationExecutor(session), processName, editor, exceptions));
            Add(new LifecycleDemoteAction(new JalvoVanLifecycleDemoteOperationExecutor(session, LifeCycleDialogStyle.Simple), editor, editor));
            Add(new FindItemAction(find));
            Add(new ExportTreeToXmlAction(export, export, export, exceptions));
            var definitions = new ActionDefinitionCollection();
            // Every stored action gets a definition built from its id alone, with a blank icon.
            foreach (string id in actions.Keys)
                definitions.Add(new ActionDefinition(id, id, id, null, null, new NullIcon()));
            // The Excel export has no entry in actions, so EditorActionsFactory passes its
            // definition to the toolbar factory; unlike the others, this definition also receives
            // the editor.
            definitions.Add(new ActionDefinition(ToolbarActionsFactory.ExportToExcelCommand, ToolbarActionsFactory.ExportToExcelCommand, ToolbarActionsFactory.ExportToExcelCommand, null, editor, new NullIcon()));
            contextActionsManager = new ContextActionsManager(hostMenus);
            contextActionsManager.RegisterListener(new EditorActionsProvider(definitions, new EditorActionsFactory(actions, new ToolbarActionsFactory(exceptions))));
            // Every selection change rebuilds the commands offered in the host's menus.
            editor.OnSelectionChanged += selection => contextActionsManager.CollectActions();
            // Selecting the product at start fills the menus before the user selects anything;
            // this works only because the handler above is already attached.
            editor.SetSelection(new[] { productNode });
        }

        protected override XtraUserControl CreateGuestControl()
        {
            // A BomEditorUI, as the cast of GuestControl in the constructor requires.
            return new BomEditorUI();
        }

        /// <summary>
        /// A host window of this process's own Windows Forms (the only kind there is under Mono, which has no
        /// user32) takes the editor as its child control; a native window of the PLM client gets it through the base class.
        /// </summary>
        public override void SetHostWindow(IntPtr parentWindowHandle)
        {
            // Control.FromHandle gives null when the handle is not a Windows Forms control of this
            // process.
            Control host = Control.FromHandle(parentWindowHandle);
            if (host == null)
            {
                base.SetHostWindow(parentWindowHandle);
                return;
            }
            // Docking with Fill keeps the editor sized to the host window.
            host.Controls.Add(GuestControl);
            GuestControl.Dock = DockStyle.Fill;
        }

        private void Add(IContextAction action)
        {
            actions[action.ID] = action;
        }

        /// <summary>The editor's logic (selection, structure changes, export).</summary>
        public BomEditorLogic Editor { get { return editor; } }

        /// <summary>The rows of the shown tree.</summary>
        public ITreeDataStorage TreeData { get { return treeData; } }

        /// <summary>The command of a menu or toolbar id.</summary>
        private class EditorActionsFactory : IContextActionFactory
        {
            private readonly Dictionary<string, IContextAction> actions;
            private readonly IContextActionFactory toolbarActionsFactory;

            public EditorActionsFactory(Dictionary<string, IContextAction> actions, IContextActionFactory toolbarActionsFactory)
            {
                this.actions = actions;
                this.toolbarActionsFactory = toolbarActionsFactory;
            }

            public IContextAction GetAction(IActionDefinition definition)
            {
                IContextAction action;
                // Commands registered through Add come first; any other id, such as the Excel
                // export, goes to the toolbar factory.
                return actions.TryGetValue(definition.ActionID, out action) ? action : toolbarActionsFactory.GetAction(definition);
            }
        }

        /// <summary>The editor's commands, offered to the client's menus where they are allowed on the selection.</summary>
        private class EditorActionsProvider : BaseOneDimensionActionsProvider
        {
            /// <summary>
            /// Adds nothing to its base; it only fixes which definitions and factory are used.
            /// </summary>
            public EditorActionsProvider(IActionDefinitionCollection definitions, IContextActionFactory factory) : base(definitions, factory) { }
        }

        /// <summary>Shows the tree again after each change of the structure.</summary>
        private class TreeRefresher : ITopologyManagementListener
        {
            private readonly BomEditorGuestControl owner;
            public TreeRefresher(BomEditorGuestControl owner) { this.owner = owner; }
            /// <summary>
            /// The cache is cleared first so that the rows are read again rather than shown as they
            /// were before the change.
            /// </summary>
            private void Refresh() { owner.treeData.ClearCache(); owner.ui.ShowTree(owner.treeData, owner.root); }
            /// <summary>
            /// The events for which this listener returns null, namely root initialization, adding
            /// from the catalog and adding a new part, get no refresh from it.
            /// </summary>
            public RootNodeInitializationEventHandler RootNodeInitializationListener { get { return null; } }
            public LinkAddedEventHandler PartAddedListener { get { return link => Refresh(); } }
            public LinkAddedEventHandler SpecificationAddedListener { get { return link => Refresh(); } }
            public AddFromCatalogEventHandler AddPartFromCatalogListener { get { return null; } }
            public AddNewPartEventHandler AddNewPartListener { get { return null; } }
            public PartReplacedEventHandler PartReplacedListener { get { return (oldLink, newLink) => Refresh(); } }
            public LinkDeletedEventHandler LinkDeletedListener { get { return link => Refresh(); } }
            public RefreshTreeEventHandler RefreshTreeListener { get { return Refresh; } }
        }
    }
}
