namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Summary description for FilterStyle.
	/// </summary>
	public enum FilterStyle : int
	{
		/// <summary>
		/// Explicit values; keep them fixed if the style is saved.
		/// </summary>
		RadioButtons	= 0,
		Combobox		= 1
	}
}
