using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// A lifecycle base action.
    /// </summary>
    public abstract class LifecycleBaseAction : BaseContextAction
    {
        #region Instance members
        private readonly IBomEditorLogic bomEditorLogic;
        /// <summary>
        /// Shared by derived actions, which run the operation and decide on a refresh.
        /// </summary>
        private readonly ILifecycleOperationExecutor operationExecutor;
        #endregion

        #region Properties
        /// <summary>
        /// The operation executor.
        /// </summary>
        protected ILifecycleOperationExecutor OperationExecutor
        {
            get { return operationExecutor; }
        }

        /// <summary>
        /// Th bom editor logic instance.
        /// </summary>
        protected IBomEditorLogic BomEditorLogic
        {
            get { return bomEditorLogic; }
        }
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="LifecycleBaseAction"/> instance.
        /// </summary>
        /// <param name="operationExecutor">The operation executor.</param>
        /// <param name="bomEditorLogic">The bom editor logic instance.</param>
        /// <param name="selectionManager">The selection manager.</param>
        public LifecycleBaseAction(ILifecycleOperationExecutor operationExecutor, IBomEditorLogic bomEditorLogic, ISelectionManager selectionManager)
            : base(selectionManager)
        {
            this.operationExecutor = operationExecutor;
            this.bomEditorLogic = bomEditorLogic;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Determines whether the command is allowed.
        /// </summary>
        /// <returns>True if allowed, otherwise false.</returns>
        public override bool AllowOperation()
        {
            // Replaces the base check entirely; the executor decides whether an empty selection is
            // allowed.
            return OperationExecutor.AllowOperation(Selection);
        }
        #endregion
    }
}
