using System;
using System.Collections;

using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// This class assists in containing tree data storage refresh results.
	/// </summary>
	public class TreeDataStorageRefreshResults
	{
		#region Data Members

		/// <summary>
		/// Holds a map of nodes that should be deleted.
		/// </summary>
		private PositionalHashtable nodesForDeletion;

		/// <summary>
		/// Holds a map of nodes that were newly added.
		/// </summary>
		private PositionalHashtable nodesForAddition;

		/// <summary>
		/// Holds a map of nodes that should be marked as modified.
		/// </summary>
		private PositionalHashtable nodesForModification;

		#endregion

		#region Constructors

		/// <summary>
		/// Basic constructor.
		/// </summary>
		public TreeDataStorageRefreshResults()
		{
			// All three maps are created up front, so the getters never return null and callers
			// can read Count without checking.
			nodesForDeletion = new PositionalHashtable();
			nodesForAddition = new PositionalHashtable();
			nodesForModification = new PositionalHashtable();
		}

		#endregion

		#region Getters and Setters

		public PositionalHashtable NodesForDeletion
		{
			get
			{
				return nodesForDeletion;
			}
		}

		public PositionalHashtable NodesForAddition
		{
			get
			{
				return nodesForAddition;
			}
		}

		public PositionalHashtable NodesForModification
		{
			get
			{
				return nodesForModification;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Adds a tree view node that is to be deleted.
		/// </summary>
		/// <param name="parentTreeViewNode">
		/// The parent tree view node.
		/// </param>
		/// <param name="treeViewNode">the tree view node.</param>
		public void AddTreeViewNodeToDeletion(ITreeViewNode parentTreeViewNode, ITreeViewNode treeViewNode)
		{
			AddTreeViewNodeToCollection(parentTreeViewNode, treeViewNode, nodesForDeletion);
		}

		/// <summary>
		/// Adds a tree view node that was newly added.
		/// </summary>
		/// <param name="parentTreeViewNode">
		/// The parent tree view node.
		/// </param>
		/// <param name="treeViewNode">the tree view node.</param>
		public void AddTreeViewNodeAsNewlyAdded(ITreeViewNode parentTreeViewNode, ITreeViewNode treeViewNode)
		{
			AddTreeViewNodeToCollection(parentTreeViewNode, treeViewNode, nodesForAddition);
		}

		/// <summary>
		/// Adds a tree view node as marked for modification.
		/// </summary>
		/// <param name="parentTreeViewNode">
		/// The parent tree view node.
		/// </param>
		/// <param name="treeViewNode">the tree view node.</param>
		public void AddTreeViewNodeAsModified(ITreeViewNode parentTreeViewNode, ITreeViewNode treeViewNode)
		{
			AddTreeViewNodeToCollection(parentTreeViewNode, treeViewNode, nodesForModification);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// A general method that adds an entry to a given collection.
		/// </summary>
		/// <param name="parentTreeViewNode">
		/// The parent tree view node.
		/// </param>
		/// <param name="treeViewNode">the tree view node.</param>
		/// <param name="collection">the collection.</param>
		private void AddTreeViewNodeToCollection(
			ITreeViewNode parentTreeViewNode,
			ITreeViewNode treeViewNode, 
			PositionalHashtable collection)
		{
			// Fetch value representing the parent tree view node.
			ArrayList treeViewNodesForParent = (ArrayList)collection[parentTreeViewNode];
			// If the parent tree view node is not found,
			// create a list for it.
			if (treeViewNodesForParent == null)
			{
				treeViewNodesForParent = new ArrayList();

				// The new list is stored in the map before the node is added, so the node added
				// below ends up in the stored list.
				collection[parentTreeViewNode] = treeViewNodesForParent;
			}

			// Add to list if not already there.
			if (!treeViewNodesForParent.Contains(treeViewNode))
				treeViewNodesForParent.Add(treeViewNode);
		}

		/// <summary>
		/// Checks if this tree data storage refresh results
		/// actually holds changes to be applied.
		/// </summary>
		/// <returns>True if any node is to be modified, added or deleted.</returns>
		public bool HoldsChanges()
		{
			// A map only gets a key when a node is added, and nothing here removes entries, so any
			// parent key means at least one node is pending.
			return (nodesForModification.Count > 0 ||
				nodesForAddition.Count > 0 ||
				nodesForDeletion.Count > 0);
		}

		#endregion
	}
}
