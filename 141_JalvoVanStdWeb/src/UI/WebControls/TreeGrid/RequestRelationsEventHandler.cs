namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridRequestRelationsEventHandler delegate.
	/// </summary>
	public delegate void RequestRelationsEventHandler(object sender, RequestRelationsEventArgs e);
}
