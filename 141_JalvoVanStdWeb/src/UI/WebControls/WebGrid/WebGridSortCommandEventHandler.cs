namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// Provides a <see cref="WebGrid"/>WebGridSortCommandEventHandler delegate.
	/// </summary>
	public delegate void WebGridSortCommandEventHandler(object sender, WebGridSortCommandEventArgs e);
}
