namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Summary description for RelatedObjectClickEventHandler.
	/// </summary>
	public delegate void RelatedObjectClickEventHandler(object sender, RelatedObjectClickEventArgs e);
}
