/*
 * Tree view control contract driven by the tree logic. The logic adds root and child nodes,
 * expands, collapses, selects and focuses them, sets columns and starts edits. The control reports
 * expand, collapse, selection, editing, drag and shortcut activity back through events. Every node
 * its methods take or return is a tree view node, not a data node.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ITreeViewUI.
    /// </summary>
    public interface ITreeViewUI
    {
        #region Methods

        void AddRootNode(ITreeViewNode displayNode);

        void AddChild(ITreeViewNode parentNode, ITreeViewNode childNode);

        /// <summary>
        /// Overload with an explicit position among the parent's children; the two-argument form
        /// has no position parameter.
        /// </summary>
        void AddChild(ITreeViewNode parentNode, ITreeViewNode childNode, int position);

        /// <summary>
        /// A single method covers both ends of an update, and the begin flag selects which end is
        /// meant.
        /// </summary>
        void BeginEndUpdate(bool begin);

        void CollapseNode(ITreeViewNode nodeToCollapse);

        void ExpandNode(ITreeViewNode nodeToExpand);

        void SetSelectedNodes(ITreeViewNode[] nodes);

        void SetRootNode(ITreeViewNode node);

        void SetColumns(IDisplayAttributeDefinition[] definitions);

        void UpdateNode(ITreeViewNode node);

        ITreeViewNode[] GetSelectedNodes();

        IContextUI GetContextMenu();

        void DeleteChild(ITreeViewNode deleteTreeViewNode);

        ITreeViewNode GetFocusedNode();

        void ClearColumns();
        void ClearNodes();

        void SetFocusedNode(ITreeViewNode treeViewNode);

        /// <summary>
        /// Reports, as a boolean, whether a given child is currently displayed under a given
        /// parent.
        /// </summary>
        bool IsChildNodeDisplayed(ITreeViewNode parentNode, ITreeViewNode childNode);

        void EditPrimaryAttribute(ITreeViewNode treeViewNode);

        /// <summary>
        /// Takes the editor items as an untyped object array, plus a mask string.
        /// </summary>
        void PopulatePrimaryAttributeEditor(object[] items, string mask);

        void EnableEditing(bool enable);

        void AdjustColumnsWidth();

        /// <summary>
        /// Both state calls hand the control a preserver, whose own contract saves from a tree list
        /// and restores with no argument.
        /// </summary>
        void SaveTreeViewState(ITreeViewStatePreserver treeViewStatePreserver);

        void RestoreTreeViewState(ITreeViewStatePreserver treeViewStatePreserver);

        /// <summary>
        /// Starts a drag with an untyped data object.
        /// </summary>
        void DoDragDrop(object data);
        #endregion Methods

        #region Events
        event ExpandNodeEventHandler OnExpandNode;
        event UiContextActionEventHandler OnUIContextAction;
        event NodeColorEventHandler OnNodeColor;
        event CollapseNodeEventHandler OnCollapseNode;
        event TreeViewUISelectionChangedEventHandler OnSelectionChanged;

        event NavigateToLowerNodeEventHandler OnNavigateToLowerNode;
        event TreeColumnEditedValueChangeEventHandler OnTreeColumnEditedValueChange;
        event TreeColumnEditCancelledEventHandler OnTreeColumnEditCancelled;
        /// <summary>
        /// Previous-cell and next-cell edits share one delegate type and are told apart only by
        /// which event fires.
        /// </summary>
        event EditNextPrevCellEventHandler OnEditPreviousCell;
        event EditNextPrevCellEventHandler OnEditNextCell;

        event ValidatingEditorEventHandler OnValidatingEditor;

        event TreeColumnEditApprovedEventHandler OnTreeColumnEditApproved;
        event TreeColumnEditEndedEventHandler OnTreeColumnEditEnded;

        event RefreshTreeEventHandler OnRefreshTree;

        /// <summary>
        /// The end of a node drag inside the tree and a drop from outside it arrive as separate
        /// events.
        /// </summary>
        event EndNodeDragEventHandler OnEndNodeDragging;
        event OuterDragDropEventHandler OnOuterDragDrop;
        event ShowingEditorEventHandler OnShowingEditor;
        event ShortcutInvokeEventHandler OnShortcutInvoked;
        event DragFeedbackEventHandler OnDragFeedback;

        #endregion Events
    }
}
