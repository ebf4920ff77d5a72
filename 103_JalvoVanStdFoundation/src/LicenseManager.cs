namespace JalvoVan.Std.Foundation
{
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;

	/// <summary>
	/// Asks the PLM licence server whether an application is licensed, by allocating (and
	/// releasing again) a licence for it through the PLM engine.
	/// </summary>
	public class LicenseManager
	{
		public bool IsApplicationLicensed(string applicationName)
		{
			ISmRawEngine engine = new SmEngineClass();
			engine.ApplicationName = applicationName;
			engine.LicenseServerLogin();
			bool licensed = engine.LicenseAlocated;
			if (licensed)
				engine.LicenseServerLogout();
			return licensed;
		}
	}
}
