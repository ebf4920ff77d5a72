/*
 * Moves the single-level tree view up to the parent of its current root node. The command is
 * enabled only when the editor is in single tree view mode and such a parent exists.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class NavigateToUpperNodeAction : IAction
    {
        private const String NavigateToUpperNodeCommand = "stdUpperNode";

        private readonly IModeManager modeManager;
        private readonly ISingleLevelTreeViewUILogic singleLevelTreeViewUILogic;
        private readonly ITreeDataStorage treeDataStorage;

        public NavigateToUpperNodeAction(IModeManager modeManager,
            ISingleLevelTreeViewUILogic singleLevelTreeViewUILogic,
            ITreeDataStorage treeDataStorage)
        {
            this.modeManager = modeManager;
            this.singleLevelTreeViewUILogic = singleLevelTreeViewUILogic;
            this.treeDataStorage = treeDataStorage;
        }

        public static String GetActionID()
        {
            return NavigateToUpperNodeCommand;
        }
        
        public String ID
        {
            get { return GetActionID(); }
        }

        public void Execute()
        {
            singleLevelTreeViewUILogic.NavigateToUpperNode();
        }

        public Boolean AllowOperation()
        {
            // This string must equal the mode identifier that TreeViewSingleModeAction switches
            // to. In any other mode the command is disabled.
            if (modeManager.GetCurrentModeId() != "SingleTreeViewMode")
            {
                return false;
            }
            var rootNodeProvider = singleLevelTreeViewUILogic.GetRootNode();
            // Only a TreeViewRootNodeProvider exposes the tree view node needed to look up a
            // parent, so any other provider disables the command.
            if (!(rootNodeProvider is TreeViewRootNodeProvider))
            {
                return false;
            }
            var parentTreeViewNode = ((TreeViewRootNodeProvider) rootNodeProvider).GetTreeViewNode();

            var nodeParentNode = treeDataStorage.GetParentTreeViewNode(parentTreeViewNode);
            // TreeViewNode.Null marks a root that has no parent, so the command is off at the top
            // of the structure.
            return nodeParentNode != TreeViewNode.Null;
        }
    }
}
