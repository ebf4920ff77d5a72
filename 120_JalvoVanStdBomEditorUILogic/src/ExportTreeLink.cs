/*
 * Describes one parent–child connection in the export tree. It keeps the link type and both end
 * nodes, and reads the link's attribute values once at construction using the link type's
 * definitions. The ILink is passed where an INode is expected, so its attributes are read the same
 * way a node's are.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// Represents an export tree link.
	/// </summary>
	internal class ExportTreeLink : IExportTreeLink
	{
		private readonly IExportTreeLinkType treeLinkType;
		private readonly IExportTreeNode parentNode;
		private readonly IExportTreeNode chilNode;
		private readonly IExportAttributesCollection attributes;

		public ExportTreeLink(IExportTreeLinkType treeLinkType, ILink link, IExportTreeNode parentNode, IExportTreeNode chilNode)
		{
			this.treeLinkType = treeLinkType;
			this.parentNode = parentNode;
			this.chilNode = chilNode;
			attributes = new ExportAttributesCollection(treeLinkType.AttributeDefinitions, link);
		}

		public IExportTreeLinkType LinkType
		{
			get { return this.treeLinkType; }
		}

		public IExportAttributesCollection Attributes
		{
			get { return this.attributes; }
		}

		public IExportTreeNode ParentNode
		{
			get { return parentNode; }
		}

		public IExportTreeNode ChildNode
		{
			get { return chilNode; }
		}
	}
}
