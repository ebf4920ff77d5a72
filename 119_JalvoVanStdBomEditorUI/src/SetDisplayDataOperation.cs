/*
 * A tree-list node operation that looks up the display attribute value for each node it is
 * executed on in the detail view node, and writes it to the node's column at index 1.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI
{
    internal class SetDisplayDataOperation : TreeListOperation
    {
        private readonly IDetailViewNode detailViewNode;

        public SetDisplayDataOperation(IDetailViewNode detailViewNode)
        {
            this.detailViewNode = detailViewNode;
        }

        public override void Execute(TreeListNode node)
        {
            // The node's Tag must hold an IDisplayAttributeDefinition, or this cast throws
            // InvalidCastException.
            IDisplayAttributeDefinition c = (IDisplayAttributeDefinition)node.Tag;
            object o = detailViewNode.DisplayAttributes[c.Id];
            node.SetValue(1, o);
        }
    }
}
