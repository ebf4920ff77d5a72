// Replacement for the commercial DevExpress.XtraTreeList node classes: a tree list's nodes (values per
// column, or a row of the bound data source), their collections and the operations run over them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();
        bool hasChildren, expanded;

        public TreeListNode(int id, TreeListNodes owner, object dataRow)
        {
            Id = id; Owner = owner; DataRow = dataRow;
            Nodes = new TreeListNodes(owner.TreeList, this);
        }

        public int Id { get; private set; }
        public object Tag { get; set; }
        /// <summary>The bound data source row this node shows, or null in unbound mode.</summary>
        public object DataRow { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListNodes Owner { get; internal set; }
        public TreeList TreeList { get { return Owner.TreeList; } }
        public TreeListNode ParentNode { get { return Owner.ParentNode; } }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        public bool HasChildren { get { return hasChildren || Nodes.Count > 0; } set { hasChildren = value; TreeList?.LayoutChanged(); } }

        /// <summary>Expanding asks the BeforeExpand handlers first (they may add the children or refuse).</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (value == expanded) return;
                if (value && TreeList != null && !TreeList.RaiseBeforeExpand(this)) return;
                expanded = value;
                TreeList?.LayoutChanged();
            }
        }

        /// <summary>A cell value by column, column index or field name.</summary>
        public object GetValue(object columnId)
        {
            TreeListColumn column = TreeList.Columns.Find(columnId);
            if (column == null) return DataRow == null ? null : GetRowValue(columnId as string);
            return this[column];
        }

        public void SetValue(object columnId, object value)
        {
            TreeListColumn column = TreeList.Columns.Find(columnId);
            if (column == null) throw new ArgumentException("No such column: " + columnId);
            this[column] = value;
        }

        public object this[TreeListColumn column]
        {
            get
            {
                PropertyDescriptor p = FindProperty(column.FieldName);
                if (p != null) return p.GetValue(DataRow);
                object v;
                return values.TryGetValue(column, out v) ? v : null;
            }
            set
            {
                PropertyDescriptor p = FindProperty(column.FieldName);
                if (p != null && !p.IsReadOnly) p.SetValue(DataRow, value); else values[column] = value;
                TreeList?.OnCellValueChanged();
            }
        }

        object GetRowValue(string field) { var p = FindProperty(field); return p == null ? null : p.GetValue(DataRow); }
        PropertyDescriptor FindProperty(string field)
        {
            if (DataRow == null || string.IsNullOrEmpty(field)) return null;
            return TypeDescriptor.GetProperties(DataRow).Find(field, true);
        }

        public void ExpandAll() { Expanded = true; foreach (TreeListNode n in Nodes) n.ExpandAll(); }
        public bool HasAsParent(TreeListNode node) { for (var p = ParentNode; p != null; p = p.ParentNode) if (p == node) return true; return false; }
    }

    public class TreeListNodes : IEnumerable
    {
        readonly List<TreeListNode> nodes = new List<TreeListNode>();
        public TreeListNodes(TreeList treeList, TreeListNode parentNode) { TreeList = treeList; ParentNode = parentNode; }
        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public int IndexOf(TreeListNode node) { return nodes.IndexOf(node); }
        public IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }

        internal void AddCore(TreeListNode node) { node.Owner = this; nodes.Add(node); }
        internal void InsertCore(int index, TreeListNode node) { node.Owner = this; nodes.Insert(index, node); }

        /// <summary>Takes the node out of the tree, wherever it stands.</summary>
        public void Remove(TreeListNode node)
        {
            if (node == null) return;
            if (!node.Owner.nodes.Remove(node)) return;
            TreeList?.OnNodeRemoved(node);
        }
        public void RemoveAt(int index) { Remove(nodes[index]); }
        public void Clear()
        {
            var removed = nodes.ToArray();
            nodes.Clear();
            foreach (var n in removed) TreeList?.OnNodeRemoved(n);
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>Work done on each node a TreeListNodesIterator visits.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);
        public virtual bool NeedsVisitChildren(TreeListNode node) { return true; }
        public virtual bool CanContinueIteration(TreeListNode node) { return true; }
    }

    public class TreeListNodesIterator
    {
        readonly TreeList treeList;
        public TreeListNodesIterator(TreeList treeList) { this.treeList = treeList; }
        public void DoOperation(TreeListOperation operation) { DoLocalOperation(operation, treeList.Nodes); }
        public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes) { Visit(operation, nodes); }
        bool Visit(TreeListOperation operation, TreeListNodes nodes)
        {
            var snapshot = new List<TreeListNode>();
            foreach (TreeListNode n in nodes) snapshot.Add(n);
            foreach (TreeListNode node in snapshot)
            {
                if (!operation.CanContinueIteration(node)) return false;
                operation.Execute(node);
                if (operation.NeedsVisitChildren(node) && !Visit(operation, node.Nodes)) return false;
            }
            return true;
        }
    }
}
