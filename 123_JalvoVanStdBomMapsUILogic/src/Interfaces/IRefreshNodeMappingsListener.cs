/*
 * Exposes a handler taking refreshed node mappings, registered through
 * IRefreshNodeMappingsManagement.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface IRefreshNodeMappingsListener
	{		
		RefreshNodeMappingsEventHandler RefreshNodeMappingsHandler
		{
			get;
		}
	}
}
