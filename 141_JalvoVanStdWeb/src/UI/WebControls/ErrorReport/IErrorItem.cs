namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Summary description for IErrorItem.
	/// </summary>
	public interface IErrorItem
	{
		/// <summary>
		/// ErrorTypeFilter has no match for Other, so those items only show without a filter.
		/// </summary>
		ErrorType ErrorType {get;}
		int ErrorCode {get;}
		string Description {get;}
		IRelatedDataCollection AssociatedData {get;}
	}
}
