namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Summary description for IBufferStore.
	/// </summary>
	public interface IBufferStore
	{
		/// <summary>
		/// Writes any buffered data to the store.
		/// </summary>
		void Flush();
	}
}
