/*
 * Wraps a link as a change entry whose changed node is the link's parent node.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class TopologyChangeEntity : Interfaces.IChangeEntity
	{
		private ILink link;

		public TopologyChangeEntity(ILink link)
		{
			this.link = link;
		}

		#region IChangeEntity Members

		public INode Node
		{
			get { return link.ParentNode; }
		}

		#endregion
	}
}
