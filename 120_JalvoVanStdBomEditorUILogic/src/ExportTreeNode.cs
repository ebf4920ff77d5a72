/*
 * Represents one data node in the export tree. It keeps the node's export type and the source
 * node, and copies the node's attribute values at construction using the type's definitions.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
    /// Represents an export tree node.
	/// </summary>
	internal class ExportTreeNode : IExportTreeNode
	{
		private string id;

		private readonly IExportTreeNodeType treeNodeType;
		private readonly INode node;
		private readonly IExportAttributesCollection attributes;

		public INode SourceNode
		{
			get { return this.node; }
		}

		public ExportTreeNode(IExportTreeNodeType treeNodeType, INode node)
		{
			this.treeNodeType = treeNodeType;
			this.node = node;
			attributes = new ExportAttributesCollection(treeNodeType.AttributeDefinitions, node);
		}

		public string Identifier
		{
			get 
			{
				// The identifier is built from the source node's hash code on first read and then
				// cached, so later reads return the same string.
				if (id == null)
				{
					id = node.GetHashCode().ToString();
				}

				return id; 
			}
		}

		public IExportTreeNodeType NodeType
		{
			get { return treeNodeType; }
		}

		public IExportAttributesCollection Attributes
		{
			get { return attributes; }
		}
	}
}
