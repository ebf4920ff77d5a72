namespace JalvoVan.Std.Web.UI.WebControls.Charting
{
	/// <summary>
	/// Represents the method that handles a click on a chart node.
	/// </summary>
	public delegate void ChartNodeClickEventHandler(object sender, ChartNodeClickEventArgs e);
}
