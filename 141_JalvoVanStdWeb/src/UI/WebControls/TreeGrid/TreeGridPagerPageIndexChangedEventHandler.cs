namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridPagerPageIndexChangedEventHandler delegate.
	/// </summary>
	public delegate void TreeGridPagerPageIndexChangedEventHandler(object sender, TreeGridPagerPageChangedEventArgs e);
}
