namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
	/// <summary>
	/// Represents the method that handles a page index change of the tree.
	/// </summary>
	public delegate void TreePageIndexChangedEventHandler(object sender, TreePageIndexChangedEventArgs e);
}
