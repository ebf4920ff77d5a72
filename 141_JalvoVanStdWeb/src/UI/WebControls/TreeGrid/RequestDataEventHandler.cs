namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridRequestDataEventHandler delegate.
	/// </summary>
	public delegate void RequestDataEventHandler(object sender, RequestDataEventArgs e);
}
