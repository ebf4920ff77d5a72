namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;
    /// <summary>
    /// Provides the capability to serve icons associated with changes made to nodes while
    /// users were using the bom editor.
    /// </summary>
    public interface IChangesHistoryIconFactory
    {
        /// <summary>
        /// Retrieves an icon for a change.
        /// </summary>
        /// <returns>An icon to serve</returns>
        IIcon GetIcon(IChangeHistoryEntry changeHistoryEntry);
    }
}
