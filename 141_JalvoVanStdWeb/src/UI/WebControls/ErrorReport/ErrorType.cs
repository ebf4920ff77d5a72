namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Provides a <see cref="ErrorReport"/>ErrorType enum.
	/// </summary>
	public enum ErrorType : byte
	{
		/// <summary>
		/// Byte-sized; Error is zero, so it is the default for unset values.
		/// </summary>
		Error	= 0,
		Warning	= 1,
		Other	= 2
	}
}
