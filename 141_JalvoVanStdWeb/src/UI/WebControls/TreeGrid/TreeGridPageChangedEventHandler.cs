namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridPageChangedEventHandler delegate.
	/// </summary>
	public delegate void TreeGridPageChangedEventHandler(object sender, TreeGridPageChangedEventArgs e);
}
