namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridPagerPageIndexChangingEventHandler delegate.
	/// </summary>
	public delegate void TreeGridPagerPageIndexChangingEventHandler(object sender, TreeGridPagerPageChangedEventArgs e);
}
