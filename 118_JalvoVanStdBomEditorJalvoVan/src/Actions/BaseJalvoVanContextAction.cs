/*
 * Provides the common base for the editor's context actions and the action that replaces a part.
 * The base class keeps the selection manager, topology manager, editor logic and exception
 * displayer for subclasses. It reads name, caption and id from the action definition once, at
 * construction. Each subclass supplies Execute and AllowOperation. ReplaceAction asks a node
 * selector for the node to replace and shows the replace dialog. Once the user confirms, it calls
 * ReplaceNode and reports two known exception types through the displayer.
 */
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Model.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan.Actions
{
	public abstract class BaseJalvoVanContextAction : IContextAction
	{
		protected ISelectionManager selectionManager;
		protected ITopologyManagement bomEditorTopologyManager;		
        private readonly IBomEditorLogic bomEditorLogic;
		protected readonly IBomExceptionDisplayer bomExceptionDisplayer;

		/// <summary>
		/// The editor logic field is private and readonly; subclasses reach it only through this
		/// read-only property.
		/// </summary>
		protected IBomEditorLogic BomEditorLogic { get { return bomEditorLogic; } }

		public BaseJalvoVanContextAction(IActionDefinition actionDefinition, ISelectionManager selectionManager, ITopologyManagement bomEditorTopologyManager, IBomEditorLogic bomEditorLogic, IBomExceptionDisplayer bomExceptionDisplayer)
		{
			this.selectionManager = selectionManager;
			this.bomEditorTopologyManager = bomEditorTopologyManager;
			this.bomEditorLogic = bomEditorLogic;
			this.bomExceptionDisplayer = bomExceptionDisplayer;
			// These values are read once here, so later changes to the definition's name, caption
			// or id are not reflected in the action.
			name = actionDefinition.Name;
			caption = actionDefinition.Caption;
			id = actionDefinition.ActionID;
		}

		#region IContextAction implementation
		
		public abstract void Execute();
		public string Name { get{ return name; } }
		public string Caption { get { return caption; } }
		public string ID { get { return id; } }

		private string caption;
		private string name;
		private string id;
		public abstract bool AllowOperation();
		#endregion
	}

    /// <summary>
    /// Replaces the node chosen through the node selector, using the option picked in the replace
    /// dialog.
    /// </summary>
    public class ReplaceAction : BaseJalvoVanContextAction
    {
        private INodeSelector nodeSelector;
        private IReplacePartDialogUILogic replacePartDialogUILogic;

        public ReplaceAction(
            IActionDefinition actionDefinition,
            ISelectionManager selectionManager,
            IBomEditorLogic bomEditorLogic,
            INodeSelector nodeSelector,
            IReplacePartDialogUILogic replacePartDialogUILogic,
            ITopologyManagement bomEditorTopologyManager,
			IBomExceptionDisplayer bomExceptionDisplayer) :
		base(actionDefinition, selectionManager, bomEditorTopologyManager, bomEditorLogic, bomExceptionDisplayer)
        {
            this.nodeSelector = nodeSelector;
            this.replacePartDialogUILogic = replacePartDialogUILogic;
        }

        public override void Execute()
        {
            INode replacedNode = nodeSelector.GetNode();
            // When the selector yields no node, the dialog is never shown and nothing changes.
            if (replacedNode == null) return;
            bool dialogueShowResult = replacePartDialogUILogic.Show();
            // A false dialog result leaves the tree unchanged.
            if (dialogueShowResult == true)
            {
                // True only for ReplacePartWithNewOne; every other dialog option passes false.
                bool usePart = replacePartDialogUILogic.ReplacePartOption == ReplacePartOptionsEnum.ReplacePartWithNewOne;
                try
                {
                    this.bomEditorTopologyManager.ReplaceNode(replacedNode, false, usePart);
                }
                catch (UnsupportedQueryConditionTypeException exp)
                {
					// Only this exception and BomEditorLogicException are shown to the user; any
					// other exception propagates out of Execute.
					bomExceptionDisplayer.Display(exp);
                }
                catch (BomEditorLogicException exp)
                {
					bomExceptionDisplayer.Display(exp);
                }
            }
        }

        public override bool AllowOperation()
        {
            INode[] nodes = selectionManager.GetSelection();
            // Enabled only when exactly one node is selected and that node is a link.
            return nodes.Length == 1 && nodes[0] is ILink;
        }
    }
}
