namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridCommandEventHandler delegate.
	/// </summary>
	public delegate void TreeGridCommandEventHandler(object sender, TreeGridCommandEventArgs e);
}
