namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Callback
{
	/// <summary>
	/// Summary description for Parameters.
	/// </summary>
	public class Parameter
	{
		/// <summary>
		/// These are the query keys the Utilities callback URL sets for file id and component name.
		/// </summary>
		public const string FileId = "ap.FID";
		public const string ComponentName = "ap.CN";
	}
}
