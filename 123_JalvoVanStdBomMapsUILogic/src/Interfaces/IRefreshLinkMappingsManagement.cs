/*
 * Accepts link-mapping refresh listeners, whose handlers receive the node mapping involved.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface IRefreshLinkMappingsManagement
	{		
		void RegisterListener(IRefreshLinkMappingsListener refreshLinkMappingsListener);     
    }
}
