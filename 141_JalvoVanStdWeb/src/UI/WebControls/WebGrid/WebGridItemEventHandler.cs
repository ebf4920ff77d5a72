namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// Provides a <see cref="WebGrid"/>WebGridItemEventHandler delegate.
	/// </summary>
	public delegate void WebGridItemEventHandler(object sender, WebGridItemEventArgs e);
}
