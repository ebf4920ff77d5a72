/*
 * Is given node mapping details, each offering source and target type names.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.MappingDetailsControl
{
	public interface IMappingDetailsUI
	{
		void SetDetails(INodeMappingDetail[] mappingDetails);
	}
}
