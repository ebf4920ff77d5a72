/*
 * Adds a catalog item as a child of the currently selected node in the editor tree. The
 * constructor reads an optional node class id from the action definition. Execute turns a positive
 * id into a node type through a factory built from the session's meta information. It then passes
 * the parent's node type and that child type, or null, to the topology manager. The parent comes
 * from the selection. AllowOperation requires exactly one selected node whose class has at least
 * one child class in the object tree.
 */
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan.Actions
{
	public class AddFromCatalogAction : BaseJalvoVanContextAction
	{
		public ISmSession smSession;
        private short nodeClassId;

		public AddFromCatalogAction(ISmSession smSession, IActionDefinition actionDefinition, ISelectionManager selectionManager, ITopologyManagement bomEditorTopologyManager, IBomEditorLogic bomEditorLogic, IBomExceptionDisplayer bomExceptionDisplayer) :
			base(actionDefinition, selectionManager, bomEditorTopologyManager, bomEditorLogic, bomExceptionDisplayer)
        {
			this.smSession = smSession;
			// -1 means no class was given; any value not above zero leaves the child type null in
			// Execute.
			this.nodeClassId = -1;
            if(actionDefinition.Parameter != null)
                nodeClassId = (short) actionDefinition.Parameter;
		}

		public override void Execute()
		{
            INodeType newChildType = null;
            // Only a positive id is resolved; for zero or a negative id, AddNodeFromCatalog
            // receives a null child type.
            if (nodeClassId > 0)
            {
                JalvoVanNodeTypeFactory nodeTypeFactory = new JalvoVanNodeTypeFactory(smSession.MetaInfo);
                newChildType = nodeTypeFactory.GetNodeType(nodeClassId);
            }
            bomEditorTopologyManager.AddNodeFromCatalog(ParentNode.NodeType, newChildType);
		}

        /// <summary>
        /// Gives the first selected node, or null when the selection is null or empty.
        /// </summary>
        private INode ParentNode
        {
            get
            {
                INode[] nodes = selectionManager.GetSelection();
                if (nodes != null && nodes.Length > 0)
                {
                    INode node = nodes[0];
                    // A selected link stands for the node it points to, so the new item goes under
                    // the link's child node rather than under the link.
                    if(node is ILink)
                        return (node as ILink).ChildNode;
                    return node;
                }
                return null;
            }
        }

		public override bool AllowOperation()
		{
            INode[] nodes = selectionManager.GetSelection();
            if (nodes != null && nodes.Length == 1)
            {
                // The cast requires the parent's node type to be an IJalvoVanNodeType.
                ISmClass smClass = ((IJalvoVanNodeType)ParentNode.NodeType).SmClass;
                // Child classes are looked up for the class's default hierarchical class id, and
                // the action is offered only when at least one exists.
                ISmClasses validClasses = smClass.ObjectTree.GetChildClasses(smClass.DefaultHierachicalClassId);
                return validClasses != null && validClasses.Count > 0;
            }
            return false;
		}
	}
}
