using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// Lifecycle inactivate action.
    /// </summary>
    public class LifecycleInactivateAction : LifecycleBaseAction
    {
        #region Class members
        private const string LFCInactivateCommand = "stdstdDirectBOMLFCInactivate";
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="LifecycleInactivateAction"/> instance.
        /// </summary>
        /// <param name="operationExecutor">The operation executor.</param>
        /// <param name="bomEditorLogic">The bom editor logic instance.</param>
        /// <param name="selectionManager">The selection manager.</param>
        public LifecycleInactivateAction(ILifecycleOperationExecutor operationExecutor, IBomEditorLogic bomEditorLogic, ISelectionManager selectionManager)
            : base(operationExecutor, bomEditorLogic, selectionManager)
        {
        }
        #endregion

        #region Public members

        /// <summary>
        /// Activates the command action.
        /// </summary>
        public override void Execute()
        {
            // Tree updates are suspended while the operation runs so intermediate changes are not
            // redrawn.
            BomEditorLogic.BeginUpdate();
            try
            {
                // The tree is refreshed only when the executor reports success.
                if (OperationExecutor.Execute(Selection))
                {
                    BomEditorLogic.RefreshTree();
                }
            }
            finally
            {
                // In finally so updates resume even if the operation throws; each BeginUpdate must
                // be paired with this call.
                BomEditorLogic.EndUpdate();
            }
        }

        #region Action ID calculation

        /// <summary>
        /// Returns the ID of the command.
        /// </summary>
        /// <returns>The action id.</returns>
        public static string GetActionID()
        {
            return LFCInactivateCommand;
        }

        /// <summary>
        /// The ID of the command.
        /// </summary>
        public override string ID
        {
            get { return GetActionID(); }
        }
        #endregion

        #endregion
    }
}
