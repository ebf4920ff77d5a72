/*
 * Carries the tree nodes being dragged and the single node they are dragged onto, both fixed at
 * construction. From CancelEventArgs it inherits a Cancel flag that handlers can set for the
 * raiser to read.
 */
using System.ComponentModel;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class NodeDragEventArgs : CancelEventArgs
	{
		private readonly ITreeViewNode[] sourceTreeViewNodes;
		private readonly ITreeViewNode targetTreeViewNode;

		public NodeDragEventArgs(ITreeViewNode[] sourceTreeViewNodes,ITreeViewNode targetTreeViewNode)
		{
			this.sourceTreeViewNodes = sourceTreeViewNodes;
			this.targetTreeViewNode = targetTreeViewNode;
		}

		public ITreeViewNode[] SourceTreeViewNodes
		{
			get
			{
				return this.sourceTreeViewNodes;
			}
		}

		public ITreeViewNode TargetTreeViewNode
		{
			get
			{
				return this.targetTreeViewNode;
			}
		}
	}
}
