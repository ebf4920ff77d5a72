/*
 * Builds the display attribute definitions for the links view from a link node type and a node
 * type, and returns them as an array.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for ILinksViewDisplayAttributeDefinitionFactory.
	/// </summary>
	public interface ILinksViewDisplayAttributeDefinitionFactory
	{
		#region Methods
		IDisplayAttributeDefinition[] CreateDisplayAttributeDefinitions(IBaseLinkNodeType linkNodeType, INodeType nodeType);
		#endregion Methods
	}
}
