/*
 * Copies the current selection to the clipboard, putting the child node in place of each link so
 * that the clipboard holds nodes rather than links. Execute reads the selection from the selection
 * manager and keeps its order. AllowOperation enables the action only while that selection is
 * non-empty.
 */
using System.Collections;
using JalvoVan.Std.Bom.Editor.Exceptions;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.EditorEventArgs;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan.Actions
{
	/// <summary>
	/// This action copies the selected nodes to the clipboard.
	/// </summary>
	public class CopyAction : BaseJalvoVanContextAction
	{
        #region Members

        private IClipboard clipboard;

        #endregion

        #region Ctors

        public CopyAction(IActionDefinition actionDefinition, ISelectionManager selectionManager, IBomEditorLogic bomEditorLogic, ITopologyManagement bomEditorTopologyManager, IClipboard clipboard, IBomExceptionDisplayer bomExceptionDisplayer)
			:base(actionDefinition, selectionManager, bomEditorTopologyManager, bomEditorLogic, bomExceptionDisplayer)
		{
            this.clipboard = clipboard;
		}


		#endregion

        public override void Execute()
        {
            INode[] selectedNodes = this.selectionManager.GetSelection();

            // Order is kept, so a selection of a link to A followed by node B becomes the array
            // [A, B].
            ArrayList nodesList = new ArrayList();
            foreach (INode node in selectedNodes)
            {

                if (node is ILink)
                {
                    nodesList.Add(((ILink)node).ChildNode);
                }
                else
                {
                    nodesList.Add(node);
                }
            }

            // Passing the element type to ToArray builds an array typed as INode, so this cast
            // succeeds. An untyped ToArray returns object[], and the same cast would throw.
            this.clipboard.SetNodes((INode[])nodesList.ToArray(typeof(INode)));

        }


        public override bool AllowOperation()
        {
            INode[] selection = selectionManager.GetSelection();

            return selection.Length > 0; 
        }


	}
}
