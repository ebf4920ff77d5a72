namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IFindItemResultExecuter.
	/// </summary>
	public interface IFindItemResultExecuter
	{
        /// <summary>
        /// Acts on the tree nodes that a search found.
        /// </summary>
        void Execute(ITreeViewNode[] treeViewNodes);
	}
}
