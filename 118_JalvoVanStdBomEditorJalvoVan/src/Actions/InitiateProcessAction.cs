/*
 * Opens a workflow initiation dialog with the selected nodes attached to it. The constructor takes
 * the process class id from the action definition's parameter. Execute asks the session for the
 * SmartFlow flow store service and gets a new initiate view from it. It adds the SmObject of each
 * selected node, or of the child node for a link, to a multi-object collection keyed by superclass
 * id. It then sets the process class and shows the view modally. COM errors raised on this path
 * are wrapped in a BomException and handed to the exception displayer rather than thrown on.
 */
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.EditorEventArgs;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan.Actions
{
	public class InitiateProcessAction : BaseJalvoVanContextAction
	{
		#region Public Members
		public ISmSession smSession;
		public short processClassId;
		#endregion
		#region Constructors
		
					
		/// <summary>
		/// Constructor
		/// </summary>
		public InitiateProcessAction(ISmSession smSession, IActionDefinition actionDefinition, ISelectionManager selectionManager, IBomEditorLogic bomEditorLogic, ITopologyManagement bomEditorTopologyManager, IBomExceptionDisplayer bomExceptionDisplayer)
			:base(actionDefinition, selectionManager, bomEditorTopologyManager, bomEditorLogic, bomExceptionDisplayer)
		{
			this.smSession = smSession;
			// This is an unboxing cast, so Parameter must hold a boxed short. Any other type
			// throws InvalidCastException while the action is being built.
			processClassId = (short) actionDefinition.Parameter;
		}
		
		#endregion
		public override void Execute()
		{
            INode[] selection = selectionManager.GetSelection();
			try 
			{
				ISmFlowStore flowStore = smSession.GetService("SmartFlow.SmFlowStore") as ISmFlowStore;
				ISmWorkflowInitiateView initiateView = flowStore.NewWorkflowInitiateView();
				ISmMultiObjects multiObjects = smSession.ObjectStore.NewMultiObjects();
			    foreach (INode node in selection)
			    {
                    // Every selected node must implement IJalvoVanNode, or the cast throws.
                    IJalvoVanNode stNode = (IJalvoVanNode)node;
                    ISmObject smObject;
                    if (stNode is ILink)
                    {
                        IJalvoVanNode childNode = ((ILink) stNode as ILink).ChildNode as IJalvoVanNode;
                        smObject = childNode.SmObject;
                    }
                    else
                    {
                        smObject = stNode.SmObject;
                    }
			        
                    // Objects are grouped under the decimal text of their superclass id, so
                    // superclass 12 is added under the key "12".
                    short superClassId = smObject.SmClass.SuperClassId;
			        string className = superClassId.ToString();
                    multiObjects.AddObject(className, smObject);
                    // Each pass attaches the same collection, which gathers every selected
                    // object.
                    initiateView.AttachedObjects = multiObjects;

			    }
			    initiateView.ProcessClassId = this.processClassId;
				initiateView.ShowModal();
			}
			catch (System.Runtime.InteropServices.COMException exception)
			{
				// Only COM errors are caught here. Other exceptions, such as a failed node cast,
				// leave Execute.
				bomExceptionDisplayer.Display(new BomException(exception.Message));
			}
			
		} // execute
        

		/// <summary>
		/// Always enabled. With an empty selection the loop never runs, so the view opens without
		/// an attached collection.
		/// </summary>
		public override bool AllowOperation()
		{
			return true;
		}


	}
}
