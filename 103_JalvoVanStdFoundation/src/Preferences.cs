/*
 * Adapts a per-user Configuration into IPreferences, reading and writing every key under one fixed
 * configuration set and passing save and rollback straight to that Configuration.
 */
namespace JalvoVan.Std.Foundation
{
	using JalvoVan.Std.SystemConfiguration.Service.Client;

	internal class Preferences: IPreferences
	{
		private const string PreferencesObjectSessionKey = "PreferencesObjectSessionKey";
		private const string PreferencesConfigurationSetUri = "jalvovan.std.preferences.config";

		private Configuration config;

		private Preferences(string usid,string systemId)
		{
			config = Configuration.GetInstance(usid,systemId,null);
		}

		internal static IPreferences NewInstance(string usid,string systemId)
		{
			return new Preferences(usid,systemId);
		}

		/// <summary>
		/// Returns the preferences reached through the current UserInfo instance rather than
		/// building one here; NewInstance is what creates a new object.
		/// </summary>
		public static IPreferences GetInstance()
		{
			return UserInfo.GetInstance().Preferences;
		}

		object IPreferences.this[string key]
		{
			get 
			{
				return config[PreferencesConfigurationSetUri,key];
			}
			set
			{
				config[PreferencesConfigurationSetUri,key] = value;
			}
		}

		void IPreferences.SaveChanges()
		{
			config.SaveChanges();
		}

		void IPreferences.RollbackChanges()
		{
			config.RollbackChanges();
		}
    }
}
