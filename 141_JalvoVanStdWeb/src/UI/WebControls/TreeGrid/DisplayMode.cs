namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Defines the display directions of the tree grid.
	/// </summary>
	public enum DisplayMode : byte
	{
		/// <summary>
		/// Horizontal is zero, so it is the default direction.
		/// </summary>
		Horizontal	= 0,
		Vertical	= 1
	}
}
