/*
 * Shows the links that use the selected parts, grouped under one top-level row per grouping node,
 * below a product view combo that reports the view the user picks. The caller fills the tree in a
 * fixed order: ClearNodes, SetColumns, BeginUpdate, one AddRow per link, then EndUpdate. Columns
 * must be set before the rows, because AddRow copies values only into columns that exist and puts
 * the group caption in the first column. groupRows maps each grouping node to its row so that
 * links of the same group share one parent.
 */
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI
{
    /// <summary>
    /// The where-used view: a product view selector above a BomTreeList that shows, grouped under one row per
    /// selected part, the links that use it (one column per display attribute).
    /// </summary>
    public class WhereUsedUI : XtraUserControl, IWhereUsedUI
    {
        private readonly PanelControl pnlProductView = new PanelControl();
        private readonly ComboBoxEdit cmbProductView = new ComboBoxEdit();
        private readonly BomTreeList treeList = new BomTreeList();
        /// <summary>
        /// Keyed by the grouping node itself, so two grouping nodes share a row when they are
        /// equal. ClearNodes clears it together with the tree, so no entry points to a removed row.
        /// </summary>
        private readonly Hashtable groupRows = new Hashtable();
        /// <summary>
        /// Set only by ConsiderAsHidden and never reset.
        /// </summary>
        private bool hidden;

        public event ProductViewChangedEventHandler onProductViewChanged;
        public event EndColumnDraggingEventHandler OnColumnDraggingEnded;

        public WhereUsedUI()
        {
            pnlProductView.Name = "pnlProductView";
            pnlProductView.Dock = DockStyle.Top;
            pnlProductView.Height = 28;
            cmbProductView.Name = "cmbProductView";
            cmbProductView.Dock = DockStyle.Fill;
            // A null EditValue is not reported. SetCurrentProductView also raises the event when
            // it changes the value.
            cmbProductView.EditValueChanged += (s, e) => { if (onProductViewChanged != null && cmbProductView.EditValue != null) onProductViewChanged(cmbProductView.EditValue.ToString()); };
            pnlProductView.Controls.Add(cmbProductView);
            treeList.Name = "treeList";
            treeList.Dock = DockStyle.Fill;
            Controls.Add(treeList);
            // The panel is added last, so it is docked first and takes the top strip; the tree
            // fills what is left.
            Controls.Add(pnlProductView);
        }

        public BomTreeList TreeList { get { return treeList; } }
        public bool IsHidden { get { return hidden; } }

        public void SetProductViewList(string[] productViews)
        {
            cmbProductView.Properties.Items.Clear();
            foreach (string view in productViews) cmbProductView.Properties.Items.Add(view);
        }

        public void SetCurrentProductView(string currentProductView) { cmbProductView.EditValue = currentProductView; }
        public void HideProductViewPanel() { pnlProductView.Visible = false; }

        public void ClearNodes()
        {
            groupRows.Clear();
            treeList.Nodes.Clear();
        }

        public void SetColumns(IDisplayAttributeDefinition[] definitions)
        {
            var columns = new ArrayList();
            foreach (TreeListColumn old in treeList.Columns) columns.Add(old);
            // Old columns are hidden, not removed. Two calls with three definitions each leave six
            // columns, with the first three hidden.
            foreach (TreeListColumn old in columns) old.Visible = false;
            foreach (IDisplayAttributeDefinition definition in definitions)
            {
                var column = new TreeListColumn { Name = definition.Id, FieldName = definition.Id, Caption = definition.DisplayName };
                treeList.Columns.Add(column);
                // A definition with no Visibility counts as visible.
                column.Visible = definition.Visibility == null || definition.Visibility.Visible;
            }
        }

        /// <summary>Adds a link row under the row of its group (made on first use); a null node adds the group row only.</summary>
        public void AddRow(IDetailViewNode newNode, IGroupingNode groupingNode)
        {
            TreeListNode parent = null;
            if (groupingNode != null)
            {
                // The group row is made on first use. Links A and B with the same group G give one
                // G row with two child rows. A null groupingNode puts the link at the top level.
                parent = (TreeListNode)groupRows[groupingNode];
                if (parent == null)
                {
                    parent = treeList.AppendNode(null, (TreeListNode)null);
                    if (treeList.Columns.Count > 0) parent.SetValue(treeList.Columns[0], groupingNode.Caption);
                    parent.Tag = groupingNode;
                    groupRows[groupingNode] = parent;
                }
            }
            // Returning here still leaves the group row made above.
            if (newNode == null) return;
            TreeListNode row = treeList.AppendNode(null, parent);
            row.Tag = newNode;
            IDictionary values = newNode.DisplayAttributes;
            foreach (TreeListColumn column in treeList.Columns)
                if (values.Contains(column.FieldName)) row.SetValue(column, values[column.FieldName]);
        }

        public void KeepFirstColumnFixedInRoot()
        {
            // VisibleIndex 0 puts the first column leftmost.
            if (treeList.Columns.Count > 0) treeList.Columns[0].VisibleIndex = 0;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate wrap a batch of AddRow calls.
        /// </summary>
        public void BeginUpdate() { treeList.BeginInit(); }
        public void EndUpdate() { treeList.EndInit(); }
        public void ConsiderAsHidden() { hidden = true; }
    }
}
