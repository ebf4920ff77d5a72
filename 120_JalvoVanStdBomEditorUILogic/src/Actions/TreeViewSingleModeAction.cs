/*
 * Switches the tree view to single-level mode. The command is offered only from modes other than
 * single and summary, so from summary mode this action cannot switch to single mode.
 */
using System;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class TreeViewSingleModeAction : IAction
    {
        private const String TreeViewSingleModeCommand = "stdTreeViewSingleMode";

        private readonly IModeManager modeManager;

        public TreeViewSingleModeAction(IModeManager modeManager)
        {
            this.modeManager = modeManager;
        }

        public static String GetActionID()
        {
            return TreeViewSingleModeCommand;
        }

        public String ID
        {
            get { return GetActionID(); }
        }

        public void Execute()
        {
            modeManager.SwitchToMode("SingleTreeViewMode");
        }

        public Boolean AllowOperation()
        {
            var modeId = modeManager.GetCurrentModeId();
            // For example, this returns true in CompleteTreeViewMode and false in
            // SummaryTreeViewMode or SingleTreeViewMode.
            return modeId != "SummaryTreeViewMode" && modeId != "SingleTreeViewMode";
        }

    }
}
