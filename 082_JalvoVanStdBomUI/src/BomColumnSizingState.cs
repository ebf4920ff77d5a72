/*
 * Column-resize state for the tree list that reports the resized column to the tree list when the
 * mouse is released. The first mouse move records the column under the pointer, and MouseUp
 * reports that column rather than the one under the release point, then clears it for the next
 * resize.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Handler;

namespace JalvoVan.Std.Bom.UI
{
    public class BomColumnSizingState : TreeListHandler.ColumnSizingState
    {
        #region Data Members

        private BomTreeListHandler handler;
        private TreeListColumn treeListColumnInStartingPoint;
        #endregion

        #region Ctor.

        public BomColumnSizingState(BomTreeListHandler handler) : base(handler)
        {
            this.handler = handler;
        }

        #endregion

        public override void MouseMove(MouseEventArgs e, TreeListHitTest ht)
        {
            base.MouseMove(e, ht);
            if(treeListColumnInStartingPoint == null)
            {
                BomTreeList bomList = handler.BomTreeList;
                TreeListHitInfo hi = bomList.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
                treeListColumnInStartingPoint = hi.Column;                                

            }
        }

        public override void MouseUp(MouseEventArgs e, TreeListHitTest ht)
        {            
            base.MouseUp(e, ht);

            BomTreeList bomList = handler.BomTreeList;
            TreeListHitInfo hi = bomList.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            TreeListColumn tlc = hi.Column;
            if(tlc != null)
            {
                // Example: a resize that starts over column A and is released over column B
                // reports A. If the release point is over no column, nothing is reported.
                if(!tlc.Equals(treeListColumnInStartingPoint) && treeListColumnInStartingPoint != null)
                {
                    tlc = treeListColumnInStartingPoint;
                }
                bomList.InvokeOnColumnChanged(tlc);
            }
            treeListColumnInStartingPoint = null;
        }
    }
}
