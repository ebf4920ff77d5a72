namespace JalvoVan.Std.Web.UI.WebControls.Pager
{
	/// <summary>
	/// Represents the method that handles a page index change of the pager.
	/// </summary>
	public delegate void PageIndexChangedHandler(object sender, PagerPageChangedEventArgs e);
}
