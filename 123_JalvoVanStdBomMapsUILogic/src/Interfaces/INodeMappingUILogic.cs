/*
 * Receives the node mappings to show and can expand one of them. It raises separate events for
 * deleting a node mapping or a link mapping.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface INodeMappingUILogic
	{
		event DeleteNodeMappingEventHandler OnDeleteNodeMapping;
		event DeleteLinkMappingEventHandler OnDeleteLinkMapping;

		void SetNodeMappings(INodeMapping[] nodeMappings);
		void ExpandNodeMapping(INodeMapping nodeMapping);
	}
}
