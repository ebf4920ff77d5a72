using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI
{
    /// <summary>
    /// The BOM editor's window: the product's tree (a row per part use, a column per display attribute) above
    /// the tabs of the editor (the composed-of view of the selected parts, the structure changes). The user's
    /// row choice is handed on as the selected nodes; a column the user resizes is handed on as a layout change.
    /// </summary>
    public class BomEditorUI : XtraUserControl, IBomEditorUI
    {
        private readonly BomTreeList treeList = new BomTreeList();
        private readonly TabControl tabs = new TabControl();
        private ITreeDataStorage treeDataStorage;
        private bool filling;

        public event ShowEventHandler OnBomEditorShown;
        public event ClosingEventHandler OnBomEditorDestruction;
        public event SelectionChangedEventHandler OnSelectionChanged;
        public event DisplayAttributeDefinitionChangeEventHandler OnLayoutChanged;

        public BomEditorUI()
        {
            treeList.Name = "treeList";
            treeList.Dock = DockStyle.Fill;
            treeList.SelectionChanged += (s, e) => { if (!filling && OnSelectionChanged != null) OnSelectionChanged(SelectedNodes()); };
            treeList.OnColumnChanged += column =>
            {
                foreach (IDisplayAttributeDefinition definition in treeDataStorage.DisplayAttributeDefinitions)
                    if (definition.Id == column.FieldName) definition.Width = new Width(column.Width);
                if (OnLayoutChanged != null) OnLayoutChanged();
            };
            tabs.Dock = DockStyle.Bottom;
            tabs.Height = 180;
            Controls.Add(treeList);
            Controls.Add(tabs);
            Load += (s, e) => { if (OnBomEditorShown != null) OnBomEditorShown(); };
        }

        public BomTreeList TreeList { get { return treeList; } }
        public bool ShowFilters { get; set; }
        public IFilterPanelUI GetDisplayFilterUI() { return null; }

        public void AddTab(IBomEditorTab tab)
        {
            tabs.TabPages.Add(tab.TabPage);
            tab.Show();
        }

        /// <summary>Shows the tree under the root row, all rows open; the first time also the storage's columns (hidden ones left out).</summary>
        public void ShowTree(ITreeDataStorage storage, ITreeViewNode root)
        {
            treeDataStorage = storage;
            filling = true;
            treeList.BeginInit();
            treeList.Nodes.Clear();
            if (treeList.Columns.Count == 0)
            foreach (IDisplayAttributeDefinition definition in storage.DisplayAttributeDefinitions)
            {
                var column = new TreeListColumn { Name = definition.Id, FieldName = definition.Id, Caption = definition.DisplayName };
                treeList.Columns.Add(column);
                column.Visible = definition.Visibility == null || definition.Visibility.Visible;
                if (definition.Width != null && definition.Width.Value > 0) column.Width = definition.Width.Value;
            }
            AddRow(root, null);
            treeList.EndInit();
            treeList.ExpandAll();
            filling = false;
        }

        private void AddRow(ITreeViewNode treeViewNode, TreeListNode parent)
        {
            TreeListNode row = treeList.AppendNode(null, parent);
            row.Tag = treeViewNode;
            foreach (TreeListColumn column in treeList.Columns)
                row.SetValue(column, treeViewNode.DisplayNode.DisplayAttributes[column.FieldName]);
            foreach (ITreeViewNode child in treeDataStorage.GetChildren(treeViewNode, 1)) AddRow(child, row);
        }

        /// <summary>The row the user is on; setting it moves there (opening its parents) and selects it.</summary>
        public ITreeViewNode FocusedTreeNode
        {
            get { return treeList.FocusedNode == null ? null : (ITreeViewNode)treeList.FocusedNode.Tag; }
            set { treeList.FocusedNode = Find(treeList.Nodes, value); }
        }

        private static TreeListNode Find(TreeListNodes rows, ITreeViewNode treeViewNode)
        {
            foreach (TreeListNode row in rows)
            {
                if (treeViewNode.Equals(row.Tag)) return row;
                TreeListNode found = Find(row.Nodes, treeViewNode);
                if (found != null) return found;
            }
            return null;
        }

        private INode[] SelectedNodes()
        {
            var nodes = new List<INode>();
            foreach (TreeListNode row in treeList.Selection)
                nodes.Add(treeDataStorage.GetINodeForTreeNode((ITreeViewNode)row.Tag));
            return nodes.ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && OnBomEditorDestruction != null) OnBomEditorDestruction();
            base.Dispose(disposing);
        }
    }

    /// <summary>The structure changes tab: one line per change, with its time.</summary>
    public class TopologyChangesHistoryUI : ListBox, ITopologyChangesHistoryUI
    {
        public void AddHistoryEntry(IChangeHistoryEntry changeHistoryEntry)
        {
            Items.Add(changeHistoryEntry.GetChangeTime() + "  " + changeHistoryEntry.GetDescription());
        }

        public void Clear()
        {
            Items.Clear();
        }
    }
}
