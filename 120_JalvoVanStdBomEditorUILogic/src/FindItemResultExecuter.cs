/*
 * Reacts to find-item results by optionally beeping and, when a node was found, revealing that
 * node in the active tree view. The constructor subscribes to the find logic's found and not-found
 * events, so results are handled as soon as the instance exists. Execute maps the tree node to its
 * data node through the tree storage, expands its ancestors, then selects and focuses it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class FindItemResultExecuter : IFindItemResultExecuter
    {
        private readonly ITreeDataStorage treeDataStorage;
        private readonly ITreeViewUILogicManager treeViewUILogicManager;
        private readonly IFindItemLogic findItemLogic;

        [DllImport("user32.dll", EntryPoint = "MessageBeep", CharSet = CharSet.Auto)]
        private static extern bool MessageBeep(uint type);

        public FindItemResultExecuter(ITreeDataStorage treeDataStorage, ITreeViewUILogicManager treeViewUILogicManager, IFindItemLogic findItemLogic)
        {
            this.treeDataStorage = treeDataStorage;
            this.treeViewUILogicManager = treeViewUILogicManager;
            this.findItemLogic = findItemLogic;
            this.findItemLogic.OnItemFound += FindItemLogic_OnItemFound;
            this.findItemLogic.OnItemNotFound += FindItemLogic_OnItemNotFound;
        }

        private void FindItemLogic_OnItemNotFound(bool playAlert)
        {
            if (playAlert)
            {
                PlayAlert();
            }
        }

        private void FindItemLogic_OnItemFound(ITreeViewNode foundTreeViewNode, bool playAlert)
        {
            if (playAlert)
            {
                PlayAlert();
            }
            Execute(new ITreeViewNode[]{foundTreeViewNode});
        }

        private void PlayAlert()
        {
            try
            {
                // The Asterisk icon value is passed as the beep type. Any failure of the native
                // call is swallowed, so a missing sound never stops the result from being shown.
                MessageBeep( Convert.ToUInt32(MessageBoxIcon.Asterisk) );
            }
            catch (Exception)
            {
            }
        }

        public void Execute(ITreeViewNode[] treeViewNodes)
        {
            // Only the first node is used; an empty array does nothing, and a null array would
            // throw.
            if (treeViewNodes.Length > 0)
            {
                ITreeViewUILogic treeViewUILogic = treeViewUILogicManager.GetActiveTreeViewLogic();
                ITreeViewNode treeViewNode = treeViewNodes[0];
                global::JalvoVan.Std.Data.Interfaces.INode node = treeDataStorage.GetINodeForTreeNode(treeViewNode);
                treeViewUILogic.ExpandChainOfNode(node, treeViewNode, true);
                treeViewUILogic.SetSelectedTreeNode(treeViewNode);
                treeViewUILogic.SetFocusedTreeNode(treeViewNode);
            }
        }
    }
}
