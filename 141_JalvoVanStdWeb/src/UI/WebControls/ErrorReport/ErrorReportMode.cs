namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Provides a <see cref="ErrorReport"/>ErrorReportMode enum.
	/// </summary>
	public enum ErrorReportMode : int
	{
		/// <summary>
		/// Explicit values; keep them fixed if the mode is saved anywhere.
		/// </summary>
		SingleView	= 0,
		GridView	= 1
	}
}
