/*
 * Exposes a handler taking a mapper array, registered through IRefreshMappersManagement.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface IRefreshMappersListener
	{		
		RefreshMappersEventHandler RefreshMappersHandler
		{
			get;
		}
	}
}
