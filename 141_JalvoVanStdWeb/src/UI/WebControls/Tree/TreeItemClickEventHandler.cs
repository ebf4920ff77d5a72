namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
	/// <summary>
	/// Summary description for TreeItemClickEventHandler.
	/// </summary>
	public delegate void TreeItemClickEventHandler(object sender, TreeItemClickEventArgs e);
}
