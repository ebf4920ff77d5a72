/*
 * Accepts node-mapping refresh listeners; each exposes a handler taking a node mapping array.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface IRefreshNodeMappingsManagement
	{		
		void RegisterListener(IRefreshNodeMappingsListener refreshNodeMappingsListener);     
    }
}
