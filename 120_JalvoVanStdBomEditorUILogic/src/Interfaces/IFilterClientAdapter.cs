/*
 * Registers filter clients and refreshable objects with an adapter, one object per call and each
 * kind through its own method.
 */
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IFilterClientAdapter.
	/// </summary>
	public interface IFilterClientAdapter
	{
        #region Methods

        void AddFilterClient(IFilterClient filterClient);
        void AddRefreshableObject(IRefreshable refreshableObject);

        #endregion Methods
    }
}
