/*
 * Connects the tree data storage to a quantity tree. It builds tree view nodes for links with
 * calculated quantities, using cloned display nodes from the storage. It lists a node's direct
 * child links with updated quantities. It collects tree view nodes by unique id. It also keeps a
 * bidirectional map from each tree view node to the list of links it shows. Clear empties only the
 * adapter's own collection and map, not the storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan
{
	public class JalvoVanQuantityTreeDataStorageAdapter : IQuantityTreeDataStorageAdapter
	{
		readonly ITreeDataStorage treeDataStorage;
		readonly ITreeViewNodeFactory treeViewNodeFactory;
		/// <summary>
		/// Keyed by UniqueID, so a tree node collected twice is stored once.
		/// </summary>
		Dictionary<String, ITreeViewNode> treeNodes;
		BidirectionalHashtable linksToTreeNode;

		public JalvoVanQuantityTreeDataStorageAdapter(ITreeDataStorage treeDataStorage, ITreeViewNodeFactory treeViewNodeFactory)
		{
			this.treeDataStorage = treeDataStorage;
			this.treeViewNodeFactory = treeViewNodeFactory;
			this.treeNodes = new Dictionary<String, ITreeViewNode>();
			this.linksToTreeNode = new BidirectionalHashtable();
		}

		/// <summary>
		/// Returns a clone of the storage's display node rather than the stored instance, or null
		/// when the storage has none.
		/// </summary>
		IDisplayNode GetDisplayNodeForINode(INode node)
		{
			IDisplayNode displayNode = treeDataStorage.GetDisplayNodeForINode(node);

			if (displayNode == null) return null;

			return displayNode.Clone();
		}

		#region IQuantityTreeDataStorageAdapter Members

		public ITreeViewNode CreateTreeViewNode(LinkWithCalculatedQuantity linkWithCalculatedQuantity)
		{
			IDisplayNode displayNode = GetDisplayNodeForINode(linkWithCalculatedQuantity.Link);
			// A null display node is passed on to the factory unchanged.
			return treeViewNodeFactory.CreateTreeViewNode(displayNode, linkWithCalculatedQuantity);
		}

		public ICollection GetNodeLinks(NodeWithQuantityMultiplier nodeWithQuantityMultiplier, INode node)
		{
			ArrayList arrayList = new ArrayList();			
			int numberOfParentOccurrences = nodeWithQuantityMultiplier.Multiplier;
			ITreeViewNode[] treeViewNodes = treeDataStorage.GetTreeViewNodesForINode(node);
			if (treeViewNodes != null && treeViewNodes.Length > 0)
			{
				// Only the node's first tree view node is used, and its children supply the links.
				ITreeViewNode treeViewNode = treeViewNodes[0];
				ITreeViewNode[] childern = treeDataStorage.GetChildren(treeViewNode, 1);
				foreach (ITreeViewNode c in childern)
				{
					// The cast requires every child tree node to map to a link.
					ILink link = (ILink)treeDataStorage.GetINodeForTreeNode(c);
					LinkWithCalculatedQuantity linkFinal = new LinkWithCalculatedQuantity(link);
					// The quantity column is updated with the parent's occurrence count from the
					// multiplier.
					linkFinal.UpdateQuantity("TDM_QUANTITY", numberOfParentOccurrences);
					arrayList.Add(linkFinal);
				}
			}
			// The list is empty when the node has no tree view node.
			return arrayList;
		}

		public ArrayList GetTreeViewNodes()
		{
			// Returns a new list, so changes to it do not affect the collected nodes.
			return new ArrayList(treeNodes.Values);
		}

		#endregion

        #region IQuantityTreeDataStorageAdapter Members


        public BidirectionalHashtable GetLinksToTreeNodeMapping()
        {
            // Returns the live map, so callers see later updates and Clear.
            return this.linksToTreeNode;
        }

        public void Clear()
        {
            this.treeNodes.Clear();
            this.linksToTreeNode.Clear();
        }

        #endregion

        #region IQuantityTreeDataStorageAdapter Members


        public void UpdateLinksToTreeNode(ITreeViewNode treeViewNode, LinkWithCalculatedQuantity linkWithCalculatedQuantity)
        {
            // For example, a first call for a tree node creates a list with one link, and a second
            // call fetches that list, removes the entry, appends and re-adds it with two links.
            ArrayList links = (ArrayList)this.linksToTreeNode[treeViewNode];
            if (links == null)
            {
                links = new ArrayList();
            }
            else
            {
                this.linksToTreeNode.Remove(treeViewNode);
            }
            // The same link can be appended more than once; no duplicate check is made.
            links.Add(linkWithCalculatedQuantity.Link);
            this.linksToTreeNode.Add(treeViewNode, links);
        	
        }

        #endregion

        #region IQuantityTreeDataStorageAdapter Members


        public void CollectTreeNode(ITreeViewNode treeViewNode)
        {
            // The indexer replaces any node already stored under the same UniqueID.
            treeNodes[treeViewNode.UniqueID] = treeViewNode;
        }

        #endregion
    }
}
