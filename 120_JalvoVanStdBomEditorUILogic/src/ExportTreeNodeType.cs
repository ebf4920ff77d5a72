/*
 * Wraps a data-layer node type for export. It exposes the type's name and a definitions collection
 * built once from the type's attribute definitions. Each ExportTreeNode of this type reads its
 * values through these definitions.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
    /// Represents a tree node type.
	/// </summary>
	internal class ExportTreeNodeType : IExportTreeNodeType
	{
		private readonly INodeType nodeType;
		private readonly IExportAttributeDefinitionsCollection attributeDefinitions;

		public ExportTreeNodeType(INodeType nodeType)
		{
			this.nodeType = nodeType;
			attributeDefinitions = new ExportAttributeDefinitionsCollection(nodeType.AttributeDefinitions);
		}

		public string Name
		{
			get { return nodeType.Name; }
		}

		public IExportAttributeDefinitionsCollection AttributeDefinitions
		{
			get { return attributeDefinitions; }
		}
	}
}
