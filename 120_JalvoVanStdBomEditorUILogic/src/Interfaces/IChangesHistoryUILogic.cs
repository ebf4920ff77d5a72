namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    using global::JalvoVan.Std.Data.Interfaces;

    /// <summary>
    /// Provides the logic for the UI used by the manager to represent changes history.
    /// </summary>
    public interface IChangesHistoryUILogic: IChangesHistoryManagerListener
    {
        /// <summary>
        /// Tells the UI logic the current visible tree nodes
        /// </summary>
        /// <param name="viewNodes">Visible nodes.</param>
        void SetViewNodes(INode[] viewNodes);
    }
}
