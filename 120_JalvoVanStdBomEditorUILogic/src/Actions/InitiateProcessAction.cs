using System.Runtime.InteropServices;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// The Initiate process action class.
    /// </summary>
    public class InitiateProcessAction : BaseContextAction
    {
        #region Class members
        /// <summary>
        /// Combined with the process name, so each process gets its own action ID.
        /// </summary>
        private const string InitiateProcessCommand = "stdstdDirectBOMInitiateProcess";
        #endregion

        #region Instance members
        private readonly IInitiateProcessOperationExecutor operationExecutor;
        private readonly string processName;
        private readonly IBomExceptionDisplayer bomExceptionDisplayer;
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="InitiateProcessAction"/> instance.
        /// </summary>
        /// <param name="operationExecutor">The operation executor.</param>
        /// <param name="processName">The process name.</param>
        /// <param name="selectionManager">The selection manager.</param>
        /// <param name="bomExceptionDisplayer">The editor exception displayer.</param>
        public InitiateProcessAction(IInitiateProcessOperationExecutor operationExecutor, string processName, ISelectionManager selectionManager, IBomExceptionDisplayer bomExceptionDisplayer) : base(selectionManager)
        {
            this.operationExecutor = operationExecutor;
            this.processName = processName;
            this.bomExceptionDisplayer = bomExceptionDisplayer;
        }
        #endregion

        #region Action ID calculation

        /// <summary>
        /// Returns the ID of the command
        /// </summary>
        /// <returns>the action id.</returns>
        public static string GetActionID(string processName)
        {
            // For process "Review" this gives "stdstdDirectBOMInitiateProcess_Review".
            return string.Format("{0}_{1}", InitiateProcessCommand, processName);
        }

        /// <summary>
        /// The ID of the command.
        /// </summary>
        public override string ID
        {
            get { return GetActionID(processName); }
        }
        #endregion

        #region Public members
        /// <summary>
        /// Activates the command action.
        /// </summary>
        public override void Execute()
        {
            try
            {
                // The whole selection goes to the executor as is, links included.
                operationExecutor.Execute(Selection, this.processName);
            }
            catch (COMException exception)
            {
                // COM failures are wrapped in a BomException for display; other exceptions
                // propagate.
                bomExceptionDisplayer.Display(new BomException(exception.Message));
            }
        }

        /// <summary>
        /// Determines whether the command is allowed.
        /// </summary>
        /// <returns>True if allowed, otherwise false.</returns>
        public override bool AllowOperation()
        {
            // The executor decides entirely; the base non-empty selection check is not applied.
            return operationExecutor.AllowOperation(Selection, this.processName);
        }
        #endregion
    }
}
