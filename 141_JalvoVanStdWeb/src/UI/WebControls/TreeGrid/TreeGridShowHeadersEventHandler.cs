namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridShowHeadersEventHandler delegate.
	/// </summary>
	public delegate void TreeGridShowHeadersEventHandler(object sender, TreeGridShowHeadersEventArgs e);
}
