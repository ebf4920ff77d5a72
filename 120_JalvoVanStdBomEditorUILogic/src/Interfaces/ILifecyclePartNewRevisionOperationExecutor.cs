/*
 * Extends the lifecycle executor for new revisions. Besides AllowOperation and Execute, it returns
 * a new-revision node and reports whether the old revision should be replaced by the new one.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ILifecyclePartNewRevisionOperationExecutor.
    /// </summary>
    public interface ILifecyclePartNewRevisionOperationExecutor : ILifecycleOperationExecutor
    {
        #region Methods

        INode GetNewRevisionNode();

        #endregion Methods
        
        #region Properties

        bool ReplaceOldRevisionWithNewRevision
        {
            get;
        }
        #endregion Properties
    }
}
