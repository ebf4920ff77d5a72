/*
 * Replaces the part behind the single selected link with a node picked through a node selector,
 * after the user confirms in a replace-part dialog. The dialog also decides whether all
 * occurrences are replaced. The topology manager performs the replacement, and its two expected
 * exception types are routed to the exception displayer instead of escaping the action.
 */
using System;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class ReplaceAction : BaseContextAction
    {
        private const String QBAReplaceCommand = "stdDirectBOMReplaceFromQBA";

        private readonly INodesSelector nodeSelector;
        private readonly IReplacePartDialogUILogic replacePartDialogUILogic;
        private readonly ITopologyManagement bomEditorTopologyManager;
        private readonly IBomExceptionDisplayer bomExceptionDisplayer;

        public ReplaceAction(
            ISelectionManager selectionManager,
            INodesSelector nodeSelector,
            IReplacePartDialogUILogic replacePartDialogUILogic,
            ITopologyManagement bomEditorTopologyManager, 
            IBomExceptionDisplayer bomExceptionDisplayer)
            : base(selectionManager)
        {
            this.nodeSelector = nodeSelector;
            this.replacePartDialogUILogic = replacePartDialogUILogic;
            this.bomEditorTopologyManager = bomEditorTopologyManager;
            this.bomExceptionDisplayer = bomExceptionDisplayer;
        }

        public static String GetActionID()
        {
            return QBAReplaceCommand;
        }

        public override String ID
        {
            get { return GetActionID(); }
        }

        public override void Execute()
        {
            // Only the first picked node is used. An empty result, or a null first entry, ends the
            // action without showing the dialog.
            var nodes = nodeSelector.GetNodes(false);
            if (nodes.Length == 0) return;
            var newNode = nodes[0];
            if (newNode != null)
            {
                var ok = replacePartDialogUILogic.Show();
                if (ok)
                {
                    // Any option other than ReplaceAllOccurences yields false for the replace-all
                    // argument. Exceptions of types other than the two caught below propagate to
                    // the caller.
                    var replaceAllOccurrences = replacePartDialogUILogic.ReplacePartOption == ReplacePartOptionsEnum.ReplaceAllOccurences;
                    try
                    {
                        bomEditorTopologyManager.ReplaceNode(newNode, false, replaceAllOccurrences);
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

        public override Boolean AllowOperation()
        {
            // Enabled only when exactly one item is selected and that item is a link, so the
            // replacement always targets a link.
            var selection = Selection;

            if (selection.Length != 1)
            {
                return false;
            }

            var node = selection[0];
            return (node is ILink);
        }
    }
}
