namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Represents the method that handles a selection in a check box column of the tree grid.
	/// </summary>
	public delegate void TreeGridCheckBoxColumnSelectionHandler(object sender, TreeGridCheckBoxColumnEventArgs e);
}
