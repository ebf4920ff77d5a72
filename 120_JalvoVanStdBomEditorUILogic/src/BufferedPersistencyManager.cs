using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// This class implements the Persistency mechanism for the UI Logic.
	/// This class serves as a wrapper class for PersistencyManager.
	/// It is different from PersistencyManager in that it also uses a buffered persistency storage.
	/// If a buffered persistency storage has been given, this class would also flush it whenever preferences are stored.
	/// </summary>
	public class BufferedPersistencyManager : IPersistencyManager
	{
		#region Data Members

		/// <summary>
		/// All work is delegated to this inner manager; this class only adds the flush.
		/// </summary>
		IPersistencyManager persistencyManager;
		IBufferStore bufferedStore;

		#endregion

		#region Constractor
		
		/// <summary>
		/// The store is checked once here; a store that is not an IBufferStore is never flushed.
		/// </summary>
		public BufferedPersistencyManager(IDisplayAttributeStorage displayAttributeStorage, IPersistencyStore persistencyStore)
		{
			this.bufferedStore = persistencyStore as IBufferStore;
			this.persistencyManager = new PersistencyManager(displayAttributeStorage, persistencyStore);
		}

		#endregion

		#region IPersistencyManager Members

		public IDisplayAttributeDefinition[] RestorePreferences(string keyPrefix)
		{
			return this.persistencyManager.RestorePreferences(keyPrefix);
		}

		/// <summary>
		/// Flushes only after the inner manager has written, so buffered data reaches the store.
		/// </summary>
		public void StorePreferences()
		{
			this.persistencyManager.StorePreferences();
			
			// Null when the store has no buffer, in which case storing relies on the inner manager
			// alone.
			if (this.bufferedStore != null) 
			{
				this.bufferedStore.Flush();
			}
		}

		public void SetDisplayAttributeDefinitions(string keyPrefix, IDisplayAttributeDefinition[] displayAttributeDefinitions)
		{
			this.persistencyManager.SetDisplayAttributeDefinitions(keyPrefix, displayAttributeDefinitions);
		}

		public void MarkAttributesAsChanged(string keyPrefix)
		{
			this.persistencyManager.MarkAttributesAsChanged(keyPrefix);
		}

		#endregion
	}
}
