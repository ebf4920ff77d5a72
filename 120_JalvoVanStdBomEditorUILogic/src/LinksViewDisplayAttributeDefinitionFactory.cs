/*
 * Builds links view columns by joining the display attribute definitions of a node type with those
 * of a link node type.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic {
	public class LinksViewDisplayAttributeDefinitionFactory : ILinksViewDisplayAttributeDefinitionFactory {
		private readonly IDisplayAttributeDefinitionFactory displayAttributeDefinitionFactory;

		public LinksViewDisplayAttributeDefinitionFactory(IDisplayAttributeDefinitionFactory displayAttributeDefinitionFactory) {
			this.displayAttributeDefinitionFactory = displayAttributeDefinitionFactory;
		}

		public IDisplayAttributeDefinition[] CreateDisplayAttributeDefinitions(IBaseLinkNodeType linkNodeType, INodeType nodeType) {
			// The node type's columns come first and the link type's columns are appended after
			// them, and the returned array keeps that order.
			IDisplayAttributeDefinitionCollection returnCollection = displayAttributeDefinitionFactory.GetDisplayAttributeDefinitions(nodeType);
			IDisplayAttributeDefinitionCollection linkColumns = displayAttributeDefinitionFactory.GetDisplayAttributeDefinitions(linkNodeType);
			returnCollection.AddRange(linkColumns);
			return returnCollection.ToArray();
		}
	}
}
