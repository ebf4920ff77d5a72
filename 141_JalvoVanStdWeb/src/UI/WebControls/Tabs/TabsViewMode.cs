namespace JalvoVan.Std.Web.UI.WebControls.Tabs
{
	/// <summary>
	/// Summary description for TabsViewMode.
	/// </summary>
	public enum TabsViewMode : int
	{
		/// <summary>
		/// Tabs is zero, so it is the default view.
		/// </summary>
		tvmTabs		= 0,
		tvmPanels	= 1
	}
}
