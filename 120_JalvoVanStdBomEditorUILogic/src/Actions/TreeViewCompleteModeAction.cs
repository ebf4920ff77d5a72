/*
 * Switches the tree view to complete mode. The command is enabled whenever the editor is in any
 * other mode.
 */
using System;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class TreeViewCompleteModeAction : IAction
    {
        private const String TreeViewCompleteModeCommand = "stdTreeViewCompleteMode";

        private readonly IModeManager modeManager;

        public TreeViewCompleteModeAction(IModeManager modeManager)
        {
            this.modeManager = modeManager;
        }

        public static String GetActionID()
        {
            return TreeViewCompleteModeCommand;
        }

        public String ID
        {
            get { return GetActionID(); }
        }

        public void Execute()
        {
            // This mode identifier must stay identical to the string compared in AllowOperation.
            modeManager.SwitchToMode("CompleteTreeViewMode");
        }

        public Boolean AllowOperation()
        {
            var modeId = modeManager.GetCurrentModeId();
            return modeId != "CompleteTreeViewMode";
        }

    }
}
