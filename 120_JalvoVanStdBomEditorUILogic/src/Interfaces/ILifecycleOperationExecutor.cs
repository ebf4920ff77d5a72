/*
 * Lifecycle operation executor over the selected nodes; AllowOperation and Execute take the same
 * node array and each returns a boolean.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ILifecycleOperationExecutor.
    /// </summary>
    public interface ILifecycleOperationExecutor
    {
        #region Methods

        bool AllowOperation(INode[] selectedNodes);
        bool Execute(INode[] selectedNodes);

        #endregion Methods
    }
}
