/*
 * Supplies a fixed data node, given at construction, as the root node through GetINode.
 */
using System;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class NodeRootNodeProvider : IRootNodeProvider
	{
		/// <summary>
		/// Stored exactly as given, so a null node is handed back as null.
		/// </summary>
		private readonly INode node;

		public NodeRootNodeProvider(INode node)
		{
			this.node = node;
		}

		#region IRootNodeProvider Members

		public INode GetINode()
		{
			return this.node;
		}

		public ITreeViewNode GetTreeViewNode()
		{
			throw new NotImplementedException ();
		}

		#endregion
	}
}
