/*
 * Store and Restore both take a general options object and return nothing, so restored values can
 * only come back through its setters.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IGeneralOptionsStorage.
	/// </summary>
	public interface IGeneralOptionsStorage
	{
        #region Interface Implementations

        void Store(IGeneralOptions generalOptions);
        void Restore(IGeneralOptions generalOptions);

        #endregion Interface Implementations
    }
}
