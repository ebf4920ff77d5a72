/*
 * Accepts mapper refresh listeners; each exposes a handler taking the mapper array.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface IRefreshMappersManagement
	{		
		void RegisterListener(IRefreshMappersListener refreshMappersListener);     
    }
}
