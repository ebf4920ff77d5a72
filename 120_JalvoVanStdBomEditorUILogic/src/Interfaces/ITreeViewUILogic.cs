/*
 * Tree view logic contract. Besides its own methods, it is a selection, topology and node
 * management listener and is refreshable. It is also both the export schema provider and the
 * export data provider, with exporter settings, so one object serves as the tree's controller and
 * as its export source. It sets roots through a root node provider and manages columns, focus,
 * selection, expansion and saved state. It also starts drags of parts or specifications.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ITreeViewUILogic.
    /// </summary>
    public interface ITreeViewUILogic : ISelectionManagerListener, 
        ITopologyManagementListener, INodeManagementListener, IRefreshable, IExportTreeSchemaProvider,
        IExportTreeDataProvider, ITreeViewDataExporterSettings
    {
        #region Methods

        void SetRoot(IRootNodeProvider rootNodeProvider);
        IRootNodeProvider GetRootNode();
        /// <summary>
        /// ResumeLayout and SuspendLayout are separate calls, unlike the UI's single BeginEndUpdate
        /// method.
        /// </summary>
        void ResumeLayout();
        void SuspendLayout();
        void SetDisplayAttributeDefinitions(IDisplayAttributeDefinition[] definitions);
        void SetColumns();
        void SetFocusedTreeNode(ITreeViewNode treeViewNode);
        INode GetFocusedNode();
        ITreeViewNode GetFocusedTreeNode();
        void SetSelectedTreeNode(ITreeViewNode treeViewNode);
        void SetSelectedNodes(INode[] nodes);
        INode[] GetSelectedNodes();
        /// <summary>
        /// Builds display definitions from a node type and a link type; the resulting array matches
        /// what SetDisplayAttributeDefinitions accepts.
        /// </summary>
        IDisplayAttributeDefinition[] PrepareDisplayDefinitions(INodeType nodeType, IBaseLinkNodeType linkType);
        void EnableEditing(bool enable);
        void AdjustColumnsWidth();
        void ExpandChainOfNode(INode node, ITreeViewNode treeViewNode, bool expandSpecificInstance);
        /// <summary>
        /// Takes an int expand level plus a flag for collapsing children, for several nodes at
        /// once.
        /// </summary>
        void ExpandNodes(INode[] nodes, int expandLevel, bool collapseChildren);
        void ExpandTreeViewNode(ITreeViewNode treeViewNode);
        void CollapseSelectedNodes();
        void CollapseAllNodes();

        void RestoreTreeViewState(ITreeViewStatePreserver treeViewStatePreserver);

        void SaveTreeViewState(ITreeViewStatePreserver treeViewStatePreserver);

        void DragParts(INode[] partNodes);

        void DragSpecifications(INode[] specifications);
        void SetExpandLevel(int newExpandLevel);
        #endregion Methods

        #region Events

        event RootNodeChangedEventHandler OnRootNodeChanged;
        event AddFromCatalogEndedEventHandler OnAddFromCatalogEnded;
        event AddNewPartEndedEventHandler OnAddNewPartEnded;
        /// <summary>
        /// Uses the same delegate type as the UI event of the same name.
        /// </summary>
        event DragFeedbackEventHandler OnDragFeedback;
        /// <summary>
        /// Outer drops of parts and of specifications share one delegate type and differ only by
        /// which event fires.
        /// </summary>
        event NodeOuterDragDropEventHandler OnPartsOuterDragDrop;
        event NodeOuterDragDropEventHandler OnSpecificationsOuterDragDrop;
        

        #endregion Events

        #region Properties

        IDisplayAttributeDefinition[] DisplayAttributeDefinitions
        {
            get;
        }

        #endregion Properties
    }
}
