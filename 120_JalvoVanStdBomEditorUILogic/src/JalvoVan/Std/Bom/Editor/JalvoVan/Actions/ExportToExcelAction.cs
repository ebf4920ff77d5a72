/*
 * Toolbar action that exports the current BOM editor view to Excel through the IBomEditorLogic
 * carried in the action definition's parameter. Export failures and missing Excel resources are
 * shown to the user through the exception displayer instead of propagating, and AllowOperation
 * always returns true, so the action is always offered.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;

namespace JalvoVan.Std.Bom.Editor.JalvoVan.Actions
{
    public class ExportToExcelAction : IContextAction
    {
        private string actionId;
		private IBomEditorLogic bomEditorLogic;
        private IBomExceptionDisplayer bomExceptionDisplayer;

        /// <param name="actionDefinition">Action definition object.</param>
        /// <param name="bomExceptionDisplayer">Displays export errors.</param>
        public ExportToExcelAction(IActionDefinition actionDefinition, IBomExceptionDisplayer bomExceptionDisplayer)
        {
            this.bomExceptionDisplayer = bomExceptionDisplayer;
            
            // Parameter must be an IBomEditorLogic; any other type makes this cast throw
            // InvalidCastException while the action is being built.
            this.bomEditorLogic = (IBomEditorLogic)actionDefinition.Parameter;
			actionId = actionDefinition.ActionID;
        }

		public string ID
		{
			get
			{
				return actionId;
			}
		}

        /// <summary>
        /// Executes the action.
        /// </summary>
        public void Execute()
        {
            try
            {
                bomEditorLogic.ExportCurrentViewToExcel(string.Empty, string.Empty);
            }
            catch (TreeViewDataExportException exception)
            {
                // Only these two exception types are caught and displayed; any other exception
                // still leaves Execute.
                bomExceptionDisplayer.Display(exception);
            }
            catch (ExcelResourceNotFoundException exception)
            {
                bomExceptionDisplayer.Display(exception);
            }
		}

        public bool AllowOperation()
        {
            return true;
        }
    }
}
