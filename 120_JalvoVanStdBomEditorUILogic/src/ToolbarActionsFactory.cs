/*
 * Maps toolbar action ids to context action instances and caches each one, so later requests for
 * the same id return the same object. GetAction checks the cache first, then builds the action:
 * mode and navigation actions take their collaborators from an IActionDefinitionParameter, while
 * filter and export actions receive the whole definition and read its Parameter themselves.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Actions;
using JalvoVan.Std.Bom.Editor.JalvoVan.Actions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// This factory creates actions that represent single level tree view toolbar buttons.
    /// </summary>
    public class ToolbarActionsFactory : IContextActionFactory
	{
        /// <summary>
        /// These constants are the ActionID values the switch in GetAction matches; a definition
        /// with any other id gets no new action built.
        /// </summary>
        public const string TreeViewSingleModeCommand = "stdTreeViewSingleMode";

        public const string TreeViewCompleteModeCommand = "stdTreeViewCompleteMode";

        public const string TreeViewSummaryModeCommand = "stdTreeViewSummaryMode";

        public const string NavigateToUpperNodeCommand = "stdUpperNode";

        public const string EditFilterCommand = "stdEditFilter";

        public const string ApplyFilterCommand = "stdApplyFilter";

        public const string ExportToExcelCommand = "stdExportToExcel";

        /// <summary>
        /// Cache shared by all GetAction calls on this factory instance, looked up by action id.
        /// </summary>
        private ActionsCollection actions;
        private IBomExceptionDisplayer bomExceptionDisplayer;

        /// <param name="bomExceptionDisplayer">Displays errors raised by the actions.</param>
        public ToolbarActionsFactory(IBomExceptionDisplayer bomExceptionDisplayer)
		{
            this.bomExceptionDisplayer = bomExceptionDisplayer;
            
            actions = new ActionsCollection();
		}

        /// <summary>
        /// This method creates a new action for the specified action definition.
        /// </summary>
        /// <param name="actionDefinition">Specifies an action to create.</param>
        /// <returns>An action.</returns>
        public IContextAction GetAction(IActionDefinition actionDefinition)
		{
			string actionId = actionDefinition.ActionID;

            // Check if action is already defined.
            IContextAction contextAction = actions.FindAction(actionId);

            if (contextAction != null)
            {
                return contextAction;
            }
            
			// The as cast yields null when Parameter is some other type; only the first four cases
			// read it, so filter and export definitions can carry the controller or editor logic
			// their actions cast to.
			var parameter = actionDefinition.Parameter as IActionDefinitionParameter;
			switch (actionId)
			{
				case TreeViewSingleModeCommand:
                    contextAction = new TreeViewSingleModeAction(parameter.ModeManager);
					break;

				case TreeViewCompleteModeCommand:
                    contextAction = new TreeViewCompleteModeAction(parameter.ModeManager);
					break;

				case TreeViewSummaryModeCommand:
                    contextAction = new TreeViewSummaryModeAction(parameter.ModeManager);
					break;

				case NavigateToUpperNodeCommand:
                    contextAction = new NavigateToUpperNodeAction(parameter.ModeManager, parameter.SingleLevelTreeViewUILogic, parameter.TreeDataStorage);
					break;

				case EditFilterCommand:
                    contextAction = new EditFilterAction(actionDefinition);
					break;

				case ApplyFilterCommand:
                    contextAction = new ApplyFilterAction(actionDefinition);
					break;

                case ExportToExcelCommand:
                    contextAction = new ExportToExcelAction(actionDefinition, bomExceptionDisplayer);
					break;
			}
			
            // Adding here is what lets the cache lookup above return this same instance on later
            // calls with this id.
            actions.Add(contextAction);

			return contextAction;
        }
    }
}
