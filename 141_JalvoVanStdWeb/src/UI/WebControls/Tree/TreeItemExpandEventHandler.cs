namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
	/// <summary>
	/// Summary description for TreeItemExpandEventHandler.
	/// </summary>
	public delegate void TreeItemExpandEventHandler(object sender, TreeItemEventArgs e);
}
