// Replacement for the commercial DevExpress.XtraTreeList column classes, unbound column types and
// style format conditions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class TreeListColumn : Component
    {
        int width = 75, visibleIndex = -1;
        bool visible;
        internal TreeList treeList;

        public string Name { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public Data.UnboundColumnType UnboundType { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public TreeList TreeList { get { return treeList; } }
        public int AbsoluteIndex { get { return treeList == null ? -1 : treeList.Columns.IndexOf(this); } }
        public int Width { get { return width; } set { width = Math.Max(MinWidth, Math.Max(1, value)); treeList?.LayoutChanged(); } }
        public int MinWidth { get; set; } = 20;
        public bool Visible { get { return visible; } set { visible = value; if (value && visibleIndex < 0 && treeList != null) visibleIndex = treeList.Columns.VisibleCount; treeList?.LayoutChanged(); } }
        /// <summary>Position among the visible columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set { visibleIndex = value; visible = value >= 0; treeList?.Columns.Reorder(this); treeList?.LayoutChanged(); }
        }
        internal int SortKey { get { return visibleIndex; } set { visibleIndex = value; } }
        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        public override string ToString() { return GetCaption(); }
    }

    public class TreeListColumnCollection : IEnumerable
    {
        readonly List<TreeListColumn> columns = new List<TreeListColumn>();
        readonly TreeList treeList;
        public TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }
        public int Count { get { return columns.Count; } }
        public TreeListColumn this[int index] { get { return columns[index]; } }
        public IEnumerator GetEnumerator() { return columns.GetEnumerator(); }
        public int IndexOf(TreeListColumn column) { return columns.IndexOf(column); }
        public void Add(TreeListColumn column) { column.treeList = treeList; columns.Add(column); treeList.LayoutChanged(); }
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
        public int VisibleCount { get { return columns.FindAll(c => c.Visible).Count; } }

        /// <summary>A column by itself, its index or its field name (then its name).</summary>
        public TreeListColumn Find(object columnId)
        {
            if (columnId is TreeListColumn c) return columns.Contains(c) ? c : null;
            if (columnId is int i) return i >= 0 && i < columns.Count ? columns[i] : null;
            string s = columnId as string;
            return s == null ? null : columns.Find(x => x.FieldName == s) ?? columns.Find(x => x.Name == s);
        }

        /// <summary>The visible columns in display order.</summary>
        public List<TreeListColumn> GetVisible()
        {
            var list = columns.FindAll(x => x.Visible);
            list.Sort((a, b) => a.SortKey != b.SortKey ? a.SortKey.CompareTo(b.SortKey) : columns.IndexOf(a).CompareTo(columns.IndexOf(b)));
            return list;
        }

        /// <summary>After one column took a visible index, renumbers the others around it.</summary>
        internal void Reorder(TreeListColumn moved)
        {
            var list = GetVisible();
            if (!moved.Visible) { for (int i = 0; i < list.Count; i++) list[i].SortKey = i; return; }
            list.Remove(moved);
            list.Insert(Math.Min(moved.SortKey, list.Count), moved);
            for (int i = 0; i < list.Count; i++) list[i].SortKey = i;
        }
    }
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    using DevExpress.XtraGrid;
    using DevExpress.XtraTreeList.Columns;

    /// <summary>An appearance applied to a cell (or its whole row) whose column value meets the condition.</summary>
    public class StyleFormatCondition
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ApplyToRow { get; set; }
        public TreeListColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class StyleFormatConditionCollection : List<StyleFormatCondition>
    {
        public new void AddRange(IEnumerable<StyleFormatCondition> conditions) { base.AddRange(conditions); }
    }
}
