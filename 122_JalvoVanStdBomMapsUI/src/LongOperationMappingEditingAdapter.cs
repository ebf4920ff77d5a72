/*
 * Wraps another INodeMappingEditingAdapter and forwards each call to it, showing the wait cursor
 * while the addition editor opens.
 */
using System.Windows.Forms;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI {
	public class LongOperationMappingEditingAdapter : INodeMappingEditingAdapter {

		private readonly INodeMappingEditingAdapter nodeMappingEditingAdapter;

		public LongOperationMappingEditingAdapter(INodeMappingEditingAdapter nodeMappingEditingAdapter) {
			this.nodeMappingEditingAdapter = nodeMappingEditingAdapter;
		}

		#region INodeMappingEditingAdapter Members

		/// <summary>
		/// The previous cursor is saved and restored in finally, so it comes back even if the inner
		/// call throws.
		/// </summary>
		public void OpenAdditionEditor() {
			Cursor previousCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				nodeMappingEditingAdapter.OpenAdditionEditor();
			}
			finally {
				Cursor.Current = previousCursor;
			}
		}

		public void OpenDeletionEditor() {
			nodeMappingEditingAdapter.OpenDeletionEditor();
		}

		public bool IsOpened() {
			return nodeMappingEditingAdapter.IsOpened();
		}

		#endregion
	}

}
