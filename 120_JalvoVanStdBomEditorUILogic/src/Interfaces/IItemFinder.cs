namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IItemFinder.
	/// </summary>
	public interface IItemFinder
	{
		#region Methods
		/// <summary>
		/// Searches from the start node; with ignoreStartNode the start node itself cannot be the
		/// match, which lets the search move on to the next hit.
		/// </summary>
		ITreeViewNode Find(FindItemRequest findItemRequest, ITreeViewNode startFromTreeViewNode, bool ignoreStartNode);
		#endregion Methods
	}
}
