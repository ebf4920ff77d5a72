/*
 * Adapter between quantity-calculated links and tree view nodes. It creates tree nodes from links
 * with calculated quantities, lists the links for a node with a quantity multiplier, and collects
 * tree nodes. It also keeps a bidirectional mapping from links to tree nodes and can be cleared.
 */
using JalvoVan.Std.Data.Interfaces;


namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IQuantityTreeDataStorageAdapter
	{
        #region Methods

        ITreeViewNode CreateTreeViewNode(LinkWithCalculatedQuantity	linkWithCalculatedQuantity);

        System.Collections.ICollection GetNodeLinks(NodeWithQuantityMultiplier nodeWithQuantityMultiplier,
																				INode link);

        System.Collections.ArrayList GetTreeViewNodes();

        BidirectionalHashtable GetLinksToTreeNodeMapping();

        void CollectTreeNode(ITreeViewNode treeViewNode);

		void UpdateLinksToTreeNode( ITreeViewNode treeViewNode, LinkWithCalculatedQuantity linkWithCalculatedQuantity);

		void Clear();
        #endregion Methods 
    }
}
