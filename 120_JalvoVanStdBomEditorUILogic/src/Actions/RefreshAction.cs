/*
 * Reloads the editor tree on request. The command is always enabled and delegates to RefreshTree
 * on the editor logic.
 */
using System;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class RefreshAction : IAction
    {
        private const String RefreshCommand = "std.Refresh";
        
        private readonly IBomEditorLogic bomEditorLogic;

        public RefreshAction(IBomEditorLogic bomEditorLogic)
        {
            this.bomEditorLogic = bomEditorLogic;
        }

        public static String GetActionID()
        {
            return RefreshCommand;
        }

        public String ID
        {
            get { return GetActionID(); }
        }

        public void Execute()
        {
            bomEditorLogic.RefreshTree();
        }

        public Boolean AllowOperation()
        {
            // Returns true unconditionally, since refreshing needs no selection and no particular
            // mode.
            return true;
        }

    }
}
