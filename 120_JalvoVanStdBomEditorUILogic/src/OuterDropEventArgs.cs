/*
 * Holds the dragged data, of any type, and the tree node it is dropped on, both fixed at
 * construction and read-only.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class OuterDropEventArgs
	{
		private readonly object dragData;
		public object DragData
		{
			get
			{
				return dragData;
			}
		}

		private readonly ITreeViewNode targetNode;
		public ITreeViewNode TargetNode
		{
			get
			{
				return targetNode;
			}
		}

		public OuterDropEventArgs(object dragData, ITreeViewNode targetNode)
		{
			this.dragData = dragData;
			this.targetNode = targetNode;
		}
	}
}
