/*
 * Promotes the selected items through a lifecycle operation and refreshes the tree when the
 * operation succeeds, with the whole sequence bracketed by BeginUpdate and EndUpdate on the editor
 * logic.
 */
using System;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class LifecyclePromoteAction : LifecycleBaseAction
    {
        private const String LFCPromoteCommand = "stdDirectBOMLFCPromote";

        public LifecyclePromoteAction(ILifecycleOperationExecutor operationExecutor, 
            IBomEditorLogic bomEditorLogic, 
            ISelectionManager selectionManager)
            : base(operationExecutor, bomEditorLogic, selectionManager)
        {
        }

        public override void Execute()
        {
            BomEditorLogic.BeginUpdate();
            // The finally block pairs every BeginUpdate with an EndUpdate, even when the operation
            // or the refresh throws.
            try
            {
                if (OperationExecutor.Execute(Selection))
                {
                    BomEditorLogic.RefreshTree();
                }
            }
            finally
            {
                BomEditorLogic.EndUpdate();
            }

        }


        public static String GetActionID()
        {
            return LFCPromoteCommand;
        }

        public override String ID
        {
            get { return GetActionID(); }
        }

    }
}
