/*
 * Returns the attribute definitions for a given node type as an array.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
	public interface INodeTypeAttributeDefinitionsProvider
	{        
		IAttributeDefinition[] Provide(INodeType nodeType);
	}
}
