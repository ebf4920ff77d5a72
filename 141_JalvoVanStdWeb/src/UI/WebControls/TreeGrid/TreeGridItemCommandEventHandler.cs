namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridItemCommandEventHandler delegate.
	/// </summary>
	public delegate void TreeGridItemCommandEventHandler(object sender, TreeGridItemCommandEventArgs e);
}
