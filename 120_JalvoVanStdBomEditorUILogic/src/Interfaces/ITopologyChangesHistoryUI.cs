/*
 * Topology change history UI, where entries are added one at a time and the whole list can be
 * cleared.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ITopologyChangesHistoryUI.
    /// </summary>
    public interface ITopologyChangesHistoryUI
    {
        #region Methods

        void AddHistoryEntry(IChangeHistoryEntry changeHistoryEntry);
        void Clear();
        #endregion Methods
    }
}
