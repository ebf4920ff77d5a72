namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Provides a <see cref="ErrorReport"/>ErrorItemClick delegate.
	/// </summary>
	public delegate void ErrorItemClickEventHandler(object sender, ErrorItemClickEventArgs e);
}
