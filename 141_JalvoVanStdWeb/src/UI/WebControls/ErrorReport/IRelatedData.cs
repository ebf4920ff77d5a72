namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Summary description for IRelatedData.
	/// </summary>
	public interface IRelatedData
	{
		/// <summary>
		/// Id identifies the related object, and Text is what is shown.
		/// </summary>
		string Id {get;}
		string Text {get;}
	}
}
