/*
 * Topology change history logic that also listens to the change history manager and accepts all
 * changes at once as a Hashtable.
 */
using System.Collections;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ITopologyChangesHistoryUILogic.
    /// </summary>
    public interface ITopologyChangesHistoryUILogic : IChangesHistoryManagerListener
    {
        #region Methods

        void SetAllChanges(Hashtable changes);
        #endregion Methods
    }
}
