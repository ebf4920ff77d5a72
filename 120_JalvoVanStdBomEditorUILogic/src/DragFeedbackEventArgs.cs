/*
 * Holds drag feedback settings: whether default drag cursors are used, and optional cursor handles
 * for copy, move and link drops.
 */
using System;
using System.Windows.Forms;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class DragFeedbackEventArgs
    {
        /// <summary>
        /// Defaults to true, so a handler that sets nothing keeps the default cursors.
        /// </summary>
        private bool useDefaultDragCursors = true;

        /// <summary>
        /// IntPtr.Zero marks a cursor handle that has not been supplied.
        /// </summary>
        private IntPtr copyCursorHandle = IntPtr.Zero;
        private IntPtr moveCursorHandle = IntPtr.Zero;
        private IntPtr generalLinkCursorHandle = IntPtr.Zero;

        public bool UseDefaultDragCursors
        {
            set { useDefaultDragCursors = value; }
            get { return useDefaultDragCursors; }
        }

        public IntPtr CopyCursorHandle
        {
            set { copyCursorHandle = value; }
            get { return copyCursorHandle; }
        }

        public IntPtr MoveCursorHandle
        {
            set { moveCursorHandle = value; }
            get { return moveCursorHandle; }
        }

        public IntPtr GeneralLinkCursorHandle
        {
            set { generalLinkCursorHandle = value; }
            get { return generalLinkCursorHandle; }
        }
    }
}
