/*
 * Storage that links data nodes to tree view nodes. It creates tree nodes under parents and maps
 * between the two kinds of node in both directions. It also tracks whether a parent's children are
 * populated, refreshes the whole tree or single nodes, and keeps a cache that can be cleared or
 * queried.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;


namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface ITreeDataStorage
	{
	    #region Methods

        ITreeViewNode CreateTreeViewNodeForINode(INode node, ITreeViewNode parentTreeViewNode);

        ITreeViewNode[] GetChildren(ITreeViewNode treeViewNode, int level);
        INode GetINodeForTreeNode(ITreeViewNode treeViewNode);
        /// <summary>
        /// Returns an array because one data node can appear at several positions in the tree.
        /// </summary>
        ITreeViewNode[] GetTreeViewNodesForINode(INode node);
        ITreeViewNode GetParentTreeViewNode(INode node);
        ITreeViewNode GetParentTreeViewNode(ITreeViewNode treeViewNode);
        IDisplayNode GetDisplayNodeForINode(INode node);
        
        INode[] GetINodes();
        ITreeViewNode[] GetTreeViewNodes();

        TreeDataStorageRefreshResults RefreshTree(ITreeViewNode rootTreeViewNode);
        bool RefreshTreeNode(ITreeViewNode treeViewNode, INode node);
        ITreeViewNode GetTreeViewNodeByPath(string path);
        bool ChildrenPopulated(ITreeViewNode parentNode);
        void RemoveTreeNodeReferences(ITreeViewNode treeViewNode);
        void ClearCache();
        bool IsCacheWasLoaded();
        #endregion Methods

        #region Properties

        IDisplayAttributeDefinition[] DisplayAttributeDefinitions
        {
            get;
            set;
        }
        #endregion Properties
    }
}
