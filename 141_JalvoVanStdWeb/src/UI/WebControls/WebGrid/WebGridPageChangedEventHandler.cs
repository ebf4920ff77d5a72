namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// Provides a <see cref="WebGrid"/>WebGridPageChangedEventHandler delegate.
	/// </summary>
	public delegate void WebGridPageChangedEventHandler(object sender, WebGridPageChangedEventArgs e);
}
