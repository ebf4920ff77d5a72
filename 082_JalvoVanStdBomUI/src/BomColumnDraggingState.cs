/*
 * Column-drag state for the tree list that lets an optional listener approve drop targets and
 * decide when a drag ends. Starting a drag notifies the listener and marks the drag as started,
 * and the last pointer position seen in MouseMove is passed to the listener whenever a drop effect
 * is needed. With a listener, the end of a drag is only requested, and the listener must later
 * call EndColumnDragging or CancelColumnDragging; without one, the drag ends at once.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Handler;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public class BomColumnDraggingState : TreeListHandler.ColumnDraggingState, ITreeListHandlerState
    {
        #region Data Members.

        private readonly IColumnDragListener columnDragListener;
        private bool draggingStarted;
        private Point lastPoint;
        #endregion

        #region Ctor.

        public BomColumnDraggingState(BomTreeListHandler handler, IColumnDragListener columnDragListener) : base(handler)
        {            
            this.columnDragListener = columnDragListener;
            draggingStarted = false;
        }

        #endregion

        public void EndColumnDragging(Point p, HitInfoType type)
        {
            draggingStarted = false;
            // Calls the base version directly, so the override below, which would only ask the
            // listener again, is bypassed.
            base.DoEndColumnDragging(p, type);
        }

        public void CancelColumnDragging()
        {
            draggingStarted = false;
            // Returns to the regular state without running the base end-of-drag logic.
            SetState(Regular);
        }

        public override void MouseMove(MouseEventArgs e, TreeListHitTest ht)
        {
            lastPoint = ht.MousePoint;
            base.MouseMove(e, ht);
        }

        protected override DragDropEffects GetDragEffect(HitInfoType ht, int pos, bool customizationZone)
        {
            DragDropEffects result = DragDropEffects.None;
            if(columnDragListener !=null && draggingStarted)
            {
                bool allowed = false;
                // allowed starts false, so a listener that leaves it unchanged blocks the drop.
                columnDragListener.IsDragAllowed(lastPoint, ht, ref allowed);
                if(allowed)
                {
                    result = DragDropEffects.Move;
                }
            }
            return result;            
        }

        public override void DoColumnDragging(Point p, HitInfoType ht)
        {
            if (columnDragListener != null)
            {
                columnDragListener.InitiateColumnDraggingRequest(p, ht);
            }
            draggingStarted= true;
            base.DoColumnDragging(p, ht);
        }

        public override void DoEndColumnDragging(Point p, HitInfoType ht)
        {
            if (columnDragListener != null)
            {
                columnDragListener.InitiateEndColumnDraggingRequest(p, ht);
            }
            else
            {
                EndColumnDragging(p, ht);
            }
        }
    }
}
