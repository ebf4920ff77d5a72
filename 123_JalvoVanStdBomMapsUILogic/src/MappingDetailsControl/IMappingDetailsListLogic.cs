/*
 * Shows details for an array of mappings in one call.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.MappingDetailsControl
{
	public interface IMappingDetailsListLogic
	{
		void ShowMappingDetails(IMapping[] mappings);
	}
}
