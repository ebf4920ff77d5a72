/*
 * Pairs Store and Restore for one display attribute definition against a persistency store; both
 * calls take the same store, key prefix and attribute parameters.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IDisplayAttributeStorage.
	/// </summary>
	public interface IDisplayAttributeStorage
	{
        #region Methods

        void Store(IPersistencyStore store, string keyPrefix, IDisplayAttributeDefinition attribute);
        void Restore(IPersistencyStore store, string keyPrefix, IDisplayAttributeDefinition attribute);

        #endregion Methods
    }
}
