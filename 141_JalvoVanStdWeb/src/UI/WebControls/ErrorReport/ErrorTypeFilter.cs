namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Summary description for ErrorTypeFilter.
	/// </summary>
	public enum ErrorTypeFilter : byte
	{
		/// <summary>
		/// NoFilter is zero, so an unset filter shows every item.
		/// </summary>
		NoFilter	= 0,
		Errors		= 1,
		Warnings	= 2
	}
}
