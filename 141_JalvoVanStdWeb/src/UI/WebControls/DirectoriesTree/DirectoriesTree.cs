namespace JalvoVan.Std.Web.UI.WebControls.DirectoriesTree
{
	/// <summary>
	/// Provides a <see cref="DirectoriesTree"/>DirectoryClick delegate.
	/// </summary>
	public delegate void DirectoryClickEventHandler(object sender, DirectoriesTreeClickEventArgs e);
}
