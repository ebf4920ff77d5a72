/*
 * Node-drag state for the tree list that hands the drop decision to an optional listener. Each
 * drag event notifies the listener before the base handling runs; at drop time the listener
 * receives the target node's Tag rather than the node, and EndNodeDragging or CancelNodeDragging
 * finishes the drag later. Without a listener, the base drag and drop behavior is used unchanged.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Handler;
using DevExpress.XtraTreeList.Nodes;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public class BomNodeDraggingState : TreeListHandler.NodeDraggingState
    {
        #region Data Members

        private readonly INodeDragListener nodeDragListener; 

        #endregion
        #region Ctor.

        public BomNodeDraggingState(BomTreeListHandler handler, INodeDragListener nodeDragListener)
            : base(handler)
        {
            this.nodeDragListener = nodeDragListener;
        }

        #endregion

        public void EndNodeDragging()
        {
            // Passes false, where CancelNodeDragging passes true; both go through the same base
            // EndDragging.
            EndDragging(false);
        }

        public void CancelNodeDragging()
        {
            EndDragging(true);
        }


        public override void DoEndNodeDragging(Point p, TreeListNode nodeTo, bool copy)
        {
            if(nodeDragListener != null)
            {
                // A drop with no target node is cancelled here; otherwise, with a listener the base
                // drop is skipped and the listener must complete or cancel it.
                if(nodeTo == null)
                    CancelNodeDragging();
                else
                    nodeDragListener.InitiateEndNodeDraggingRequest(nodeTo.Tag);
            }else
            {
                base.DoEndNodeDragging(p, nodeTo, copy);
            }
        }

        public override void DoNodeDragging(DragEventArgs e)
        {
            if(nodeDragListener != null)
            {
                nodeDragListener.InitiateNodeDraggingRequest();
            }
            base.DoNodeDragging(e);
        }
    }
}
