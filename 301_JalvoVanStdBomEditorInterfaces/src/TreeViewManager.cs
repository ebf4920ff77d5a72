using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// Switches the tree view between its modes (single level, complete tree, summary) when the mode
    /// provider asks: tells before and after, and makes that mode's tree view logic the active one.
    /// </summary>
    public class TreeViewManager : ITreeViewManager, IModeManager
    {
        private readonly ITreeViewUILogicManager treeViewUILogicManager;
        private string currentModeId;

        public event BeforeModeSwitchingEventHandler OnBeforeModeSwitching;
        public event AfterModeSwitchingEventHandler OnAfterModeSwitching;

        public TreeViewManager(IModeProvider modeProvider, ITreeViewUILogicManager treeViewUILogicManager)
        {
            this.treeViewUILogicManager = treeViewUILogicManager;
            modeProvider.OnModeSwitchRequest += SwitchToMode;
        }

        public void SwitchToMode(string modeId)
        {
            if (OnBeforeModeSwitching != null) OnBeforeModeSwitching(modeId);
            treeViewUILogicManager.SwitchTreeViewUILogic(modeId);
            currentModeId = modeId;
            if (OnAfterModeSwitching != null) OnAfterModeSwitching(modeId);
        }

        public string GetCurrentModeId()
        {
            return currentModeId;
        }
    }
}
