/*
 * Stores clipboard content as an array of nodes, which stays empty until the first SetNodes call.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Common.Interfaces;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom
{
	public class BomClipboard : IClipboard
	{
		#region Constructor
		public BomClipboard()
		{
		}	
		#endregion

		#region IClipboard Members
		public INode[] GetNodes()
		{
			return this.nodes;
		}

		public void SetNodes(INode[] nodes)
		{
			// This is a shallow copy: the array is new, but the nodes in it are shared with the
			// caller.
			this.nodes = (INode[])nodes.Clone();
		}
		#endregion

		#region Private Membes
		private INode[] nodes = new INode[0];
		#endregion

	
	}
}
