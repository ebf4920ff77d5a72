/*
 * Opens the options screen when invoked. The command is always enabled and does not depend on mode
 * or selection.
 */
using System;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class OptionsScreenAction : IAction
    {
        private const String OptionsScreenCommand = "stdOptionsScreen";

        private readonly IOptionsScreenUILogic optionsScreenUILogic;

        public OptionsScreenAction(IOptionsScreenUILogic optionsScreenUILogic)
        {
                this.optionsScreenUILogic = optionsScreenUILogic;
        }

        public static String GetActionID()
        {
            return OptionsScreenCommand;
        }

        public String ID
        {
            get { return GetActionID(); }
        }

        public void Execute()
        {
            optionsScreenUILogic.Activate(true);
        }

        public Boolean AllowOperation()
        {
            // Returning true unconditionally keeps the options command available in every mode,
            // even with an empty selection.
            return true;
        }

    }
}
