/*
 * Presents a data node as a grouping node whose caption is the node's display value.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic {
	internal class GroupingNode : IGroupingNode {
		readonly INode node;

		public GroupingNode(INode groupingNode) {
			this.node = groupingNode;
		}

		public string Caption {
			get { return node.DisplayValue; }
		}
	}
}
