namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    using System;
    using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

    /// <summary>
    /// Overrides the basic TreeViewManager and adding a functionality to preserve specific tree view state.
    /// </summary>
    public class TreeViewManagerWithStatePreserver : TreeViewManager
    {
        /// <summary>
        /// Holds an instance of a class that keeps the tree view state.
        /// </summary>
        private readonly ITreeViewStatePreserver treeViewStatePreserver;

        /// <summary>
        /// Keeps the TreeViewUILogicManager.
        /// </summary>
        private readonly ITreeViewUILogicManager treeViewUILogicManager;

        /// <summary>
        /// Initializes a new instance of the TreeViewManagerWithStatePreserver class.
        /// </summary>
        /// <param name="modeProvider">An instance of IModeProvider.</param>
        /// <param name="treeViewStatePreserver">An instance of ITreeViewStatePreserver.</param>
        /// <param name="treeViewUILogicManager">An instance of ITreeViewUILogicManager.</param>
        public TreeViewManagerWithStatePreserver(IModeProvider modeProvider, ITreeViewStatePreserver treeViewStatePreserver, ITreeViewUILogicManager treeViewUILogicManager)
            : base(modeProvider, treeViewUILogicManager)
        {
            this.treeViewStatePreserver = treeViewStatePreserver;
            this.treeViewUILogicManager = treeViewUILogicManager;
            // Both handlers are attached once per instance, so every mode switch runs the save
            // check before the switch and the restore check after it.
            OnBeforeModeSwitching += new BeforeModeSwitchingEventHandler(TreeViewManagerWithStatePreserver_OnBeforeModeSwitching);
            OnAfterModeSwitching += new AfterModeSwitchingEventHandler(TreeViewManagerWithStatePreserver_OnAfterModeSwitching);
        }

        /// <summary>
        /// Handling the case of before mode switching.
        /// </summary>
        /// <param name="modeId">The current mode id.</param>
        private void TreeViewManagerWithStatePreserver_OnBeforeModeSwitching(string modeId)
        {
            // if the mode is not CompleteTreeViewMode we need to save the treeview state.
            if (!modeId.Equals("CompleteTreeViewMode"))
            {
                // The save targets whichever logic is active before the switch, so it captures the
                // tree the user is leaving; a modeId of null would throw on Equals.
                ITreeViewUILogic treeViewUILogic = treeViewUILogicManager.GetActiveTreeViewLogic();
                treeViewUILogic.SaveTreeViewState(treeViewStatePreserver);
            }
        }

        /// <summary>
        /// Handling the case of after mode switching.
        /// </summary>
        /// <param name="modeId">The current mode id.</param>
        private void TreeViewManagerWithStatePreserver_OnAfterModeSwitching(string modeId)
        {
            // if we are switched to CompleteTreeViewMode we need to restore the treeview state.
            if (modeId.Equals("CompleteTreeViewMode"))
            {
                // This runs after the switch, so the active logic is the complete tree view and it
                // receives the state saved on the earlier switch.
                ITreeViewUILogic treeViewUILogic = treeViewUILogicManager.GetActiveTreeViewLogic();
                treeViewUILogic.RestoreTreeViewState(treeViewStatePreserver);
            }
        }
    }
}
