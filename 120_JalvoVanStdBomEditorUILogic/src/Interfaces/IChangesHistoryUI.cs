namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Provides the behavior that an actual user interface unit should provide
    /// to an IChangesHistoryUILogic instance.
    /// </summary>
    public interface IChangesHistoryUI
    {
        void Clear();
        /// <summary>
        /// Adds the change rows under one node, which is shown by its display value rather than by
        /// the node itself.
        /// </summary>
        void AddNodeRows(string nodeDisplayValue, IChangeHistoryEntry[] changesHistoryEntries);
        void ExpandNode(string treeNode);
        /// <summary>
        /// Should be matched by EndUpdate so the view can redraw once after a batch of rows.
        /// </summary>
        void BeginUpdate();
        void EndUpdate();
    }
}
