using System;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// Provides a <see cref="TreeGrid"/>TreeGridBeforeNodeSelectionEventHandler delegate.
	/// </summary>
	public delegate void TreeGridBeforeNodeSelectionHandler(object sender, EventArgs e);
}
