/*
 * Pastes the clipboard's nodes into the tree. Execute first checks, against the selected node,
 * that every clipboard node may be linked there. A selected link counts as its child node. The
 * first node that is not allowed shows message 9619 and stops the paste before anything is added.
 * Each node is then added in turn. The original selection is restored after each add. At the end,
 * the selection left by the last add is applied.
 */
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan.Actions
{
    public class PasteAction : BaseJalvoVanContextAction
    {
        IClipboard clipboard;
		private readonly IBomMessageDisplayer bomMessageDisplayer;

        public PasteAction(IActionDefinition actionDefinition, ISelectionManager selectionManager, IBomEditorLogic bomEditorLogic, IClipboard clipboard, ITopologyManagement bomEditorTopologyManager, IBomExceptionDisplayer bomExceptionDisplayer, IBomMessageDisplayer bomMessageDisplayer) :
            base(actionDefinition, selectionManager, bomEditorTopologyManager, bomEditorLogic, bomExceptionDisplayer)
        {
            this.clipboard = clipboard;
        	this.bomMessageDisplayer = bomMessageDisplayer;
        }

        public override void Execute()
        {
            INode[] clipNodes = clipboard.GetNodes();
            INode[] nodes = selectionManager.GetSelection();
        	if (nodes.Length > 0)
        	{
        		INode parent = nodes[0];
				// A selected link is replaced by its child node, so the check is against the node
				// the link points to.
				if(parent is ILink)
					parent = ((ILink) parent).ChildNode;
        		foreach (INode nodeToPaste in clipNodes)
        		{
        			if (!bomEditorTopologyManager.IsLinkAllowed(parent, nodeToPaste))
        			{
						// The message gets the parent's and the rejected node's display values.
						bomMessageDisplayer.Display(9619, parent.DisplayValue, nodeToPaste.DisplayValue);
        				return;
        			}
        		}
        	}
			// Restoring oldSelection after each AddNode makes every add start from the same
			// selection, while newSelection keeps what the latest add left selected.
			INode[] oldSelection = selectionManager.GetSelection();
			INode[] newSelection = oldSelection;
			foreach (INode node in clipNodes )
			{
				try
				{
					bomEditorTopologyManager.AddNode(node);
				}
				catch (AddLinkFailedException)
				{
				}
				newSelection = selectionManager.GetSelection();
				selectionManager.SetSelection(oldSelection);
			}
        	selectionManager.SetSelection(newSelection);
		}

        public override bool AllowOperation()
        {
            INode[] clipNodes = clipboard.GetNodes();
            INode[] nodes = selectionManager.GetSelection();
            // Enabled only when something is selected and the clipboard holds at least one node.
            return nodes.Length > 0 && clipNodes.Length > 0;
        }
    }
}
