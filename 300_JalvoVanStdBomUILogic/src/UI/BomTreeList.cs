using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Handler;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public delegate void ColumnChangedEventHandler(TreeListColumn column);

    /// <summary>
    /// The tree list of the BOM views: its handler runs the Bom*State classes, which hand column and node
    /// drags to the listeners set here; a column resized by the user is announced through OnColumnChanged.
    /// </summary>
    public class BomTreeList : TreeList
    {
        public IColumnDragListener ColumnDragListener { get; set; }
        public INodeDragListener NodeDragListener { get; set; }

        public event ColumnChangedEventHandler OnColumnChanged;

        public void InvokeOnColumnChanged(TreeListColumn column)
        {
            if (OnColumnChanged != null) OnColumnChanged(column);
        }

        protected override TreeListHandler CreateHandler()
        {
            return new BomTreeListHandler(this);
        }
    }

    /// <summary>The handler of a BomTreeList: sizing and dragging go through the BOM states.</summary>
    public class BomTreeListHandler : TreeListHandler
    {
        public BomTreeListHandler(BomTreeList treeList) : base(treeList) { }

        public BomTreeList BomTreeList { get { return (BomTreeList)TreeList; } }

        protected override TreeListControlState CreateState(TreeListState newState)
        {
            switch (newState)
            {
                case TreeListState.ColumnSizing: return new BomColumnSizingState(this);
                case TreeListState.ColumnDragging: return new BomColumnDraggingState(this, BomTreeList.ColumnDragListener);
                case TreeListState.NodeDragging: return new BomNodeDraggingState(this, BomTreeList.NodeDragListener);
                default: return base.CreateState(newState);
            }
        }
    }
}
