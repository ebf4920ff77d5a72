/*
 * Persists replace part options. As with the general options storage, Store and Restore take the
 * options object and return nothing.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IReplacePartOptionsStorage.
	/// </summary>
	public interface IReplacePartOptionsStorage
	{
        #region Interface Implementations

        void Store(IReplacePartOptions replacePartOptions);
        void Restore(IReplacePartOptions replacePartOptions);
        #endregion Interface Implementations
	}
}
