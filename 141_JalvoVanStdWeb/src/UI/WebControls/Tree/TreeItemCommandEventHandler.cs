namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
	/// <summary>
	/// Provides a <see cref="Tree"/>TreeItemCommandEvent delegate.
	/// </summary>
	public delegate void TreeItemCommandEventHandler(object sender, TreeItemCommandEventArgs e);
}
