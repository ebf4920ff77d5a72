namespace JalvoVan.Std.Web.UI.WebControls.Charting
{
	/// <summary>
	/// Summary description for ChartType.
	/// </summary>
	public enum ChartType : int 
	{
		/// <summary>
		/// These numbers are explicit and may be stored, so keep them fixed.
		/// </summary>
		BarChart	= 0,
		PieChart	= 1,
		LineChart	= 2

	}
}
