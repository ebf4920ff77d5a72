namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridItemEventHandler delegate.
	/// </summary>
	public delegate void TreeGridItemEventHandler(object sender, TreeGridItemEventArgs e);
}
