namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
	/// <summary>
	/// Summary description for TreeItemCollapseEventHandler.
	/// </summary>
	public delegate void TreeItemCollapseEventHandler(object sender, TreeItemEventArgs e);
}
