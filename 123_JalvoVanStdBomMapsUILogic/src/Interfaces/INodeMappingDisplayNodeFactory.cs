/*
 * Creates display nodes for node mappings and for link mappings; both share one type.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface INodeMappingDisplayNodeFactory
	{
		INodeMappingDisplayNode CreateNodeMappingDisplayNode();
		INodeMappingDisplayNode CreateLinkMappingDisplayNode();
	}
}
