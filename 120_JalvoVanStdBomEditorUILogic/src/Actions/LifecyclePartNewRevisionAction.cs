/*
 * Runs a lifecycle new-revision operation on the current selection. When that operation succeeds
 * and its executor reports that the old revision should be replaced, the topology manager swaps
 * the new revision node into the structure. Replacement errors of the two caught exception types
 * go to the exception displayer, and any other exception propagates.
 */
using System;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Exceptions;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class LifecyclePartNewRevisionAction : LifecycleBaseAction
    {
        /// <summary>
        /// Shared by the static GetActionID and the instance ID, so the identifier can be read
        /// without creating the action.
        /// </summary>
        private const String LFCNewPartRevisionCommand = "stdDirectBOMLFCNewPartRevision";

        private readonly ITopologyManagement bomEditorTopologyManager;
        private readonly IBomExceptionDisplayer bomExceptionDisplayer;

        public LifecyclePartNewRevisionAction(
            ILifecyclePartNewRevisionOperationExecutor operationExecutor, IBomEditorLogic bomEditorLogic, 
            ITopologyManagement bomEditorTopologyManager, 
            ISelectionManager selectionManager, 
            IBomExceptionDisplayer bomExceptionDisplayer)
            : base(operationExecutor, bomEditorLogic, selectionManager)
        {
            this.bomEditorTopologyManager = bomEditorTopologyManager;
            this.bomExceptionDisplayer = bomExceptionDisplayer;
        }

        public static String GetActionID()
        {
            return LFCNewPartRevisionCommand;
        }

        public override String ID
        {
            get { return GetActionID(); }
        }

        public override void Execute()
        {
            // Nothing happens unless the operation reports success. This call sits outside the try
            // block, so its exceptions are never routed through the exception displayer.
            if (OperationExecutor.Execute(Selection))
            {
                try
                {
                    // Both the flag and the new node come from the operation that just ran. The
                    // last ReplaceNode argument, which ReplaceAction fills from the
                    // replace-all-occurrences option, is passed as false here.
                    if (((ILifecyclePartNewRevisionOperationExecutor) OperationExecutor).ReplaceOldRevisionWithNewRevision)
                    {
                        var newRevisionNode = ((ILifecyclePartNewRevisionOperationExecutor) OperationExecutor).GetNewRevisionNode();
                        bomEditorTopologyManager.ReplaceNode(newRevisionNode, false, false);
                    }
                }
                catch (UnsupportedQueryConditionTypeException exp)
                {
                    bomExceptionDisplayer.Display(exp);
                }
                catch (BomEditorLogicException bomEditorException)
                {
                    bomExceptionDisplayer.Display(bomEditorException);
                }
            }
        }
    }
}
