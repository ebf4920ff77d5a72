/*
 * Exposes a handler taking a node mapping, registered through IRefreshLinkMappingsManagement.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface IRefreshLinkMappingsListener
	{		
		RefreshLinkMappingsEventHandler RefreshLinkMappingsHandler
		{
			get;
		}
	}
}
