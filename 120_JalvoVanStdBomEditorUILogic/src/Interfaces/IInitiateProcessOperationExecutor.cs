/*
 * Executes an operation for a named process over the selected nodes; AllowOperation and Execute
 * take the same nodes and process name, and each returns a boolean.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for IInitiateProcessOperationExecutor.
    /// </summary>
    public interface IInitiateProcessOperationExecutor
    {
        #region Methods

        bool AllowOperation(INode[] selectedNodes, string processName);
        bool Execute(INode[] selectedNodes, string processName);

        #endregion Methods
    }
}
