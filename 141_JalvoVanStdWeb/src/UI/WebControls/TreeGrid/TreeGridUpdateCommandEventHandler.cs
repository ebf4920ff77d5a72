namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridUpdateCommandEventHandler delegate.
	/// </summary>
	public delegate void TreeGridUpdateCommandEventHandler(object sender, TreeGridUpdateCommandEventArgs e);
}
