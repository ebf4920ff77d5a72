using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// Display the "Edit filter" dialog and save the result.
    /// </summary>
    public class EditFilterAction : IContextAction
    {
		/// <summary>
		/// The parameter of the action definition is cast to the filter controller, so a definition
		/// carrying any other parameter type fails with an InvalidCastException when the action is
		/// constructed.
		/// </summary>
		private readonly IFilterController controller;

        private string id;

        public string ID
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Initializes the action.
        /// </summary>
        /// <param name="actionDefinition">Action definition info.</param>
        public EditFilterAction(IActionDefinition actionDefinition)
        {
            // Identify the filter controller.
            this.controller = (IFilterController)actionDefinition.Parameter;
            
            this.id = actionDefinition.ActionID;
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        public void Execute()
        {
            // Display the "Edit filter" dialog.
            this.controller.EditFilter();
        }

        /// <summary>
        /// Editing the filter is never disabled, so this action is always collected and its child
        /// definitions are always offered.
        /// </summary>
        public bool AllowOperation()
        {
            return true;
        }
    }
}
