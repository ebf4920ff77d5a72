// Replacement for the commercial DevExpress.XtraTreeList mouse handling: hit information and the
// handler whose state objects (regular, column sizing, column dragging, node dragging) turn mouse
// input into tree list actions; applications subclass the states to take part in the decisions.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Empty, Cell, Button, Column, ColumnEdge, Row, RowIndent, VScrollBar }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public Point MousePoint { get; internal set; }
        public Rectangle Bounds { get; internal set; }
    }

    /// <summary>A hit test of the mouse point the handler is processing.</summary>
    public class TreeListHitTest
    {
        public TreeListHitTest(TreeListHitInfo hitInfo) { HitInfo = hitInfo; }
        public TreeListHitInfo HitInfo { get; private set; }
        public Point MousePoint { get { return HitInfo.MousePoint; } }
    }

    public enum TreeListState { Regular, ColumnSizing, ColumnDragging, NodeDragging }
}

namespace DevExpress.XtraTreeList.Handler
{
    public class TreeListHandler
    {
        TreeListControlState state;
        public TreeListHandler(TreeList treeList) { TreeList = treeList; state = CreateState(TreeListState.Regular); }
        public TreeList TreeList { get; private set; }
        public TreeListControlState State { get { return state; } }
        /// <summary>Where the left button went down, and what was there.</summary>
        public TreeListHitInfo DownHitInfo { get; internal set; }

        public virtual void SetState(TreeListState newState)
        {
            state = CreateState(newState);
            TreeList.Capture = newState == TreeListState.ColumnSizing || newState == TreeListState.ColumnDragging;
            if (newState == TreeListState.Regular) TreeList.Cursor = Cursors.Default;
            state.OnEnter();
        }

        /// <summary>The state object for a state; override to use subclassed states.</summary>
        protected virtual TreeListControlState CreateState(TreeListState newState)
        {
            switch (newState)
            {
                case TreeListState.ColumnSizing: return new ColumnSizingState(this);
                case TreeListState.ColumnDragging: return new ColumnDraggingState(this);
                case TreeListState.NodeDragging: return new NodeDraggingState(this);
                default: return new RegularState(this);
            }
        }

        TreeListHitTest HitTest(Point p) { return new TreeListHitTest(TreeList.CalcHitInfo(p)); }
        protected internal virtual void OnMouseDown(MouseEventArgs e) { state.MouseDown(e, HitTest(e.Location)); }
        protected internal virtual void OnMouseMove(MouseEventArgs e) { state.MouseMove(e, HitTest(e.Location)); }
        protected internal virtual void OnMouseUp(MouseEventArgs e) { state.MouseUp(e, HitTest(e.Location)); }
        protected internal virtual void OnDragOver(DragEventArgs e) { (state as NodeDraggingState)?.DoNodeDragging(e); }
        protected internal virtual void OnDragDrop(DragEventArgs e)
        {
            var p = TreeList.PointToClient(new Point(e.X, e.Y));
            if (state is NodeDraggingState s) s.dropped = true;
            (state as NodeDraggingState)?.DoEndNodeDragging(p, TreeList.CalcHitInfo(p).Node, e.Effect == DragDropEffects.Copy);
        }

        public abstract class TreeListControlState
        {
            protected const TreeListState Regular = TreeListState.Regular;
            protected TreeListControlState(TreeListHandler handler) { Handler = handler; }
            public TreeListHandler Handler { get; private set; }
            protected TreeList TreeList { get { return Handler.TreeList; } }
            protected void SetState(TreeListState state) { Handler.SetState(state); }
            protected internal virtual void OnEnter() { }
            public virtual void MouseDown(MouseEventArgs e, TreeListHitTest ht) { }
            public virtual void MouseMove(MouseEventArgs e, TreeListHitTest ht) { }
            public virtual void MouseUp(MouseEventArgs e, TreeListHitTest ht) { }
        }

        /// <summary>Clicks focus cells, open editors and expand nodes; a press-and-move starts sizing or dragging.</summary>
        public class RegularState : TreeListControlState
        {
            public RegularState(TreeListHandler handler) : base(handler) { }

            public override void MouseDown(MouseEventArgs e, TreeListHitTest ht)
            {
                var hi = ht.HitInfo;
                Handler.DownHitInfo = e.Button == MouseButtons.Left ? hi : null;
                if (e.Button != MouseButtons.Left) return;
                switch (hi.HitInfoType)
                {
                    case HitInfoType.ColumnEdge:
                        if (hi.Column.OptionsColumn.AllowSize && !hi.Column.OptionsColumn.FixedWidth) SetState(TreeListState.ColumnSizing);
                        break;
                    case HitInfoType.Button:
                        hi.Node.Expanded = !hi.Node.Expanded;
                        break;
                    case HitInfoType.Cell: case HitInfoType.Row: case HitInfoType.RowIndent:
                        TreeList.FocusedNode = hi.Node;
                        if (hi.Column != null && hi.Column.OptionsColumn.AllowFocus) TreeList.FocusedColumn = hi.Column;
                        if (e.Clicks == 2 && TreeList.OptionsBehavior.AllowExpandOnDblClick && hi.Node.HasChildren) hi.Node.Expanded = !hi.Node.Expanded;
                        else if (hi.HitInfoType == HitInfoType.Cell) TreeList.ShowEditorByMouse();
                        break;
                }
            }

            public override void MouseMove(MouseEventArgs e, TreeListHitTest ht)
            {
                var down = Handler.DownHitInfo;
                if (down == null || e.Button != MouseButtons.Left)
                {
                    TreeList.Cursor = ht.HitInfo.HitInfoType == HitInfoType.ColumnEdge && ht.HitInfo.Column.OptionsColumn.AllowSize && !ht.HitInfo.Column.OptionsColumn.FixedWidth ? Cursors.VSplit : Cursors.Default;
                    return;
                }
                if (Math.Abs(e.X - down.MousePoint.X) < 4 && Math.Abs(e.Y - down.MousePoint.Y) < 4) return;
                if (down.HitInfoType == HitInfoType.Column && down.Column.OptionsColumn.AllowMove)
                {
                    SetState(TreeListState.ColumnDragging);
                    ((ColumnDraggingState)Handler.State).DoColumnDragging(e.Location, ht.HitInfo.HitInfoType);
                }
                else if ((down.HitInfoType == HitInfoType.Cell || down.HitInfoType == HitInfoType.Row) && TreeList.OptionsBehavior.DragNodes)
                    SetState(TreeListState.NodeDragging);
            }

            public override void MouseUp(MouseEventArgs e, TreeListHitTest ht) { Handler.DownHitInfo = null; }
        }

        public class ColumnSizingState : TreeListControlState
        {
            TreeListColumn column;
            int startX, startWidth;
            public ColumnSizingState(TreeListHandler handler) : base(handler) { }
            protected internal override void OnEnter()
            {
                column = Handler.DownHitInfo.Column; startX = Handler.DownHitInfo.MousePoint.X; startWidth = column.Width;
                column.OptionsColumn.FixedWidth = true;
                TreeList.Cursor = Cursors.VSplit;
            }
            public override void MouseMove(MouseEventArgs e, TreeListHitTest ht) { if (column != null && e.Button == MouseButtons.Left) column.Width = startWidth + e.X - startX; }
            public override void MouseUp(MouseEventArgs e, TreeListHitTest ht) { SetState(Regular); }
        }

        /// <summary>Moves a column header to another position; the drop uses the effect last shown while dragging.</summary>
        public class ColumnDraggingState : TreeListControlState
        {
            TreeListColumn column;
            DragDropEffects lastEffect = DragDropEffects.None;
            public ColumnDraggingState(TreeListHandler handler) : base(handler) { }

            public virtual void DoColumnDragging(Point p, HitInfoType ht)
            {
                column = Handler.DownHitInfo == null ? null : Handler.DownHitInfo.Column;
                TreeList.Cursor = Cursors.Hand;
            }

            public override void MouseMove(MouseEventArgs e, TreeListHitTest ht)
            {
                lastEffect = column == null ? DragDropEffects.None : GetDragEffect(ht.HitInfo.HitInfoType, TreeList.GetDropColumnIndex(e.X), false);
                TreeList.Cursor = lastEffect == DragDropEffects.None ? Cursors.No : Cursors.Hand;
            }

            public override void MouseUp(MouseEventArgs e, TreeListHitTest ht) { DoEndColumnDragging(ht.MousePoint, ht.HitInfo.HitInfoType); }

            /// <summary>Columns may be dropped on the header band.</summary>
            protected virtual DragDropEffects GetDragEffect(HitInfoType ht, int pos, bool customizationZone)
            {
                return ht == HitInfoType.Column || ht == HitInfoType.ColumnEdge ? DragDropEffects.Move : DragDropEffects.None;
            }

            public virtual void DoEndColumnDragging(Point p, HitInfoType ht)
            {
                if (column != null && lastEffect != DragDropEffects.None) column.VisibleIndex = TreeList.GetDropColumnIndex(p.X);
                SetState(Regular);
            }
        }

        /// <summary>Drags a node onto another (OLE drag and drop); dropping makes it the target's child.</summary>
        public class NodeDraggingState : TreeListControlState
        {
            TreeListNode dragNode, target;
            bool copy, ended;
            internal bool dropped;
            public NodeDraggingState(TreeListHandler handler) : base(handler) { }

            protected internal override void OnEnter()
            {
                dragNode = Handler.DownHitInfo.Node;
                TreeList.AllowDrop = true;
                TreeList.DoDragDrop(dragNode, DragDropEffects.Move | DragDropEffects.Copy);
                if (!dropped) EndDragging(true);
            }

            public virtual void DoNodeDragging(DragEventArgs e)
            {
                var node = TreeList.CalcHitInfo(TreeList.PointToClient(new Point(e.X, e.Y))).Node;
                bool valid = node != null && node != dragNode && !node.HasAsParent(dragNode);
                e.Effect = !valid ? DragDropEffects.None : (e.KeyState & 8) != 0 ? DragDropEffects.Copy : DragDropEffects.Move;
            }

            public virtual void DoEndNodeDragging(Point p, TreeListNode nodeTo, bool copy)
            {
                target = nodeTo; this.copy = copy;
                EndDragging(false);
            }

            /// <summary>Finishes the drag: unless cancelled, the dragged node moves (or is copied) under the target.</summary>
            protected void EndDragging(bool cancel)
            {
                if (ended) return;
                ended = true;
                if (!cancel && target != null && dragNode != null) TreeList.MoveNode(dragNode, target, copy);
                SetState(Regular);
            }
        }
    }
}
