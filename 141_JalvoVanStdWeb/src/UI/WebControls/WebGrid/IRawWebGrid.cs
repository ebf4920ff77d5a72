namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// Summary description for IRawWebGrid.
	/// </summary>
	public interface IRawWebGrid
	{
		/// <summary>
		/// Gives direct access to the underlying DataGrid rows, without the WebGridItem wrappers.
		/// </summary>
		System.Web.UI.WebControls.DataGridItemCollection DataGridItems { get;}
	}
}
