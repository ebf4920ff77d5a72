/*
 * Declares the delegate signatures for events raised by the BOM editor UI, covering options,
 * filters, search, node expand and collapse, drag feedback, export and dialog flags, plus the
 * FilterItemKey enum. Most of these delegates take no arguments, so a handler learns what happened
 * only from which event fired. The rest pass the affected tree node, the new color, the exported
 * file name, a checkbox state or a request object.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    using System.ComponentModel;
    using System.Drawing;
    using global::JalvoVan.Std.Bom.Interfaces;
    using global::JalvoVan.Std.Data.Interfaces;

    public delegate void AcceptOptionsChangesEventHandler();

    public delegate void AddFromCatalogEventHandler(IPartCatalog partCatalog, INodeType parentNodeType, INodeType nodeType);

    public delegate void AddNewPartEventHandler(INodeType parentNodeType, INodeType nodeType);

    public delegate void AddedItemColorChangedEventHandler(Color newColor);

    public delegate void AppplyFilterEventHandler();

    public delegate void ApproveChanges();

    public delegate void ChangeFilterEventHandler();

    public delegate void ClosingEventHandler();

    public delegate void CollapseNodeEventHandler(ITreeViewNode collapsed);

    public delegate void DiscardChanges();

    public delegate void DiscardOptionsChangesEventHandler();

    public delegate void DontContinueSearchRequestEventHandler();

    public delegate void DontShowThisMessageAgainEventHandler(bool isChecked);

    public delegate void DragFeedbackEventHandler(DragFeedbackEventArgs e);

    public delegate void EditNextPrevCellEventHandler();

    public delegate void EndNodeDragEventHandler(NodeDragEventArgs nodeDragEventArgs);

    public delegate void ExpandNodeEventHandler(ITreeViewNode expanded);

    public delegate void ExportTreeViewDataEventHandler(string exportedFileName);

    /// <summary>
    /// Taking CancelEventArgs lets a handler set Cancel to veto the pending filter change.
    /// </summary>
    public delegate void FilterChange(CancelEventArgs e);

    /// <summary>
    /// Handlers receive both the previous and the new item, so they can tell what was replaced.
    /// </summary>
    public delegate void FilterItemChangedEventHandler(string oldItem, string newItem);

    public enum FilterItemKey
    {
        Shown,
        Hidden
    }

    public delegate void FindItemEventHandler(FindItemRequest findItemRequest);

    public delegate void FindItemRequestEventHandler();

    public delegate void FlagShowReplacePartDialogNextTimeEventHandler(bool show);
}
