/*
 * Switches the tree view to summary mode, using the same enabling rule as the single-mode action:
 * it is available only when neither summary nor single mode is current.
 */
using System;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class TreeViewSummaryModeAction : IAction
    {
        private const String TreeViewSummaryModeCommand = "stdTreeViewSummaryMode";

        private readonly IModeManager modeManager;

        public TreeViewSummaryModeAction(IModeManager modeManager)
        {
            this.modeManager = modeManager;
        }

        public static String GetActionID()
        {
            return TreeViewSummaryModeCommand;
        }

        public String ID
        {
            get { return GetActionID(); }
        }

        public void Execute()
        {
            modeManager.SwitchToMode("SummaryTreeViewMode");
        }

        public Boolean AllowOperation()
        {
            var modeId = modeManager.GetCurrentModeId();
            // This test mirrors TreeViewSingleModeAction, so in single mode neither that action
            // nor this one is enabled, while the complete-mode action still is.
            return modeId != "SummaryTreeViewMode" && modeId != "SingleTreeViewMode";
        }
    }
}
