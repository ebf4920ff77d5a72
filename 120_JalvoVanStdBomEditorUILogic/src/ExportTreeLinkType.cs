/*
 * Describes a kind of link for export. Its name comes from the data-layer link type, and its
 * export attribute definitions are built from that type's definitions at construction. It also
 * carries the collections of node types given as parents and as children. ExportTreeLink uses
 * AttributeDefinitions to choose which values to read from each link.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
    /// Represents a tree link type.
	/// </summary>
	internal class ExportTreeLinkType : IExportTreeLinkType
	{
		private readonly IBaseLinkNodeType linkType;
		private readonly IExportAttributeDefinitionsCollection attributeDefinitions;
		private readonly IExportTreeNodeTypesCollection parentNodeTypes;
		private readonly IExportTreeNodeTypesCollection childNodeTypes;

		public ExportTreeLinkType(IBaseLinkNodeType linkType, IExportTreeNodeTypesCollection parentNodeTypes, IExportTreeNodeTypesCollection childNodeTypes)
        {
            this.linkType = linkType;
            this.childNodeTypes = childNodeTypes;
            this.parentNodeTypes = parentNodeTypes;
            // A duplicate attribute name in linkType makes this constructor throw, so no link type
            // is created.
            this.attributeDefinitions = new ExportAttributeDefinitionsCollection(linkType.AttributeDefinitions);
        }

		public string Name
		{
			get { return linkType.Name; }
		}

		public IExportAttributeDefinitionsCollection AttributeDefinitions
		{
			get { return attributeDefinitions; }
		}

		public IExportTreeNodeTypesCollection ParentNodeTypes
		{
			get { return parentNodeTypes; }
		}

		public IExportTreeNodeTypesCollection ChildNodeTypes
		{
			get { return childNodeTypes; }
		}
	}
}
