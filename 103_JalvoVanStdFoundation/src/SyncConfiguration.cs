/*
 * Wraps Configuration so that each read, write, save, rollback and swap of the underlying
 * systemConfiguration runs under one shared lock, so no access overlaps SetConfiguration replacing
 * it.
 */
namespace JalvoVan.Std.Foundation
{
	using JalvoVan.Std.Nls;
	using JalvoVan.Std.SystemConfiguration.Service.Client;

	/// <summary>
	/// Perform a synchronized configuration function.
	/// </summary>
	public class SyncConfiguration:Configuration
	{
		/// <summary>
		/// Because it is protected, subclasses can lock on it too; any new access to
		/// systemConfiguration needs this lock to stay ordered with the other members.
		/// </summary>
		protected object lockObject = new object();

		public SyncConfiguration(string usid,string groupId,string systemId):base(usid,groupId,systemId)
		{
		}

		public override object this[string configurationSetUri,string key] 
		{
			get 
			{
				lock(lockObject)
				{
					return this.systemConfiguration[configurationSetUri,key];
				}
			}
			set
			{
				lock(lockObject)
				{
					this.systemConfiguration[configurationSetUri,key] = value;
				}
			}
		}

		public override void SaveChanges()
		{
			lock(lockObject)
			{
				this.systemConfiguration.SaveChanges();
			}
		}

		public override void RollbackChanges()
		{
			lock(lockObject)
			{
				this.systemConfiguration.ClearUnsavedChanges();
			}
		}

		public override void SetConfiguration(IConfiguration config)
		{
			lock(lockObject)
			{
				this.systemConfiguration = config;
			}
		}
	}
}
