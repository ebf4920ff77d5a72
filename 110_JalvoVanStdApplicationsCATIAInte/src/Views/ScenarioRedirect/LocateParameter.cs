namespace JalvoVan.Std.Applications.CATIAIntegration.Views.ScenarioRedirect
{
	/// <summary>
	/// Key of parameters which were sent into the locate page of the catia integration.
	/// </summary>

	public class LocateParameter
	{
		/// <summary>
		/// Keys are matched exactly, so a renamed constant must also change in every page that
		/// reads it.
		/// </summary>
		public const string FileId = "ap.FID";
		public const string ComponentName = "ap.CN";
		/// <summary>
		/// The value of this parameter is one of the ShowLocateAsWED strings.
		/// </summary>
		public const string ShowAsWED = "SAW";
	}
}
