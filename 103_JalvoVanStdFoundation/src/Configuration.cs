/*
 * Wraps one IConfiguration and passes every read, write, save and rollback to it. Instances are
 * cached per identity in a static table, so callers with the same user, system and group share one
 * instance and its unsaved changes.
 */
namespace JalvoVan.Std.Foundation
{
	using System.Collections;
	using JalvoVan.Std.SystemConfiguration.Service.Client;

	/// <summary>
	/// The Foundation's view of the system configuration for one user, group and system:
	/// GetInstance hands every caller of the same identity one shared, thread-safe instance.
	/// </summary>
	public class Configuration
	{
		private static readonly Hashtable instances = new Hashtable();

		protected IConfiguration systemConfiguration;

		public Configuration(string usid,string groupId,string systemId)
		{
			this.systemConfiguration = JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create(usid,groupId,systemId);
		}

		public static Configuration GetInstance()
		{
			return GetInstance(null);
		}

		public static Configuration GetInstance(string usid)
		{
			return GetInstance(usid,null,null);
		}

		public static Configuration GetInstance(string usid,string systemId,string groupId)
		{
			// Null parts become empty in the concatenation, so GetInstance() and GetInstance("")
			// share the key "||".
			string key = usid + "|" + systemId + "|" + groupId;
			lock(instances)
			{
				Configuration instance = (Configuration)instances[key];
				if (instance == null)
				{
					// The lock covers both the lookup and the insert, so concurrent first calls
					// for one key create a single instance.
					instance = new SyncConfiguration(usid,groupId,systemId);
					instances[key] = instance;
				}
				return instance;
			}
		}

		public virtual object this[string configurationSetUri,string key]
		{
			get { return this.systemConfiguration[configurationSetUri,key]; }
			set { this.systemConfiguration[configurationSetUri,key] = value; }
		}

		public virtual void SaveChanges()
		{
			this.systemConfiguration.SaveChanges();
		}

		public virtual void RollbackChanges()
		{
			this.systemConfiguration.ClearUnsavedChanges();
		}

		public virtual void SetConfiguration(IConfiguration config)
		{
			// Because instances are shared, swapping the backing configuration here changes it for
			// every holder of this instance.
			this.systemConfiguration = config;
		}
	}
}
