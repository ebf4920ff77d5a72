namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>
	/// Defines the available values of Render Path ID
	/// </summary>
	public enum RenderPathID
	{
		/// <summary>
		/// DownLevelPath is zero, so it is the default render path.
		/// </summary>
		DownLevelPath	= 0,	//Down level render path
		UpLevelPath		= 1,	//Defines Up level render path
		DesignerPath	= 2,	//Defines designer render path
		/// <summary>
		/// The gap after DesignerPath leaves room for more values below MaxPath.
		/// </summary>
		MaxPath			= 10
	}
}
