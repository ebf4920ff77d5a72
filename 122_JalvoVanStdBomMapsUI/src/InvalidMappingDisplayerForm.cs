/*
 * A tool window that lists invalid mapping objects in a tree and reports what the user does
 * through events. AddNode puts top-level nodes in the tree. Expanding a node raises an event so
 * that a listener can refill that node's children through the Clear/Add pairs for mappers, links,
 * link mappers and conditions. Each tree node and its display object point at each other through
 * Tag, and every Clear/Add method uses that link to find the tree node. Clicking a row that is not
 * marked fixed raises one of four navigation events, chosen by node type. Closing the form only
 * hides and clears it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI {
    public partial class InvalidMappingDisplayerForm : Form, IInvalidMappingDisplayerUI {
        
        /// <summary>
        /// Owner passed to Show so the window opens owned by it, and watched so the form hides when
        /// the owner closes; null means the form is shown without an owner.
        /// </summary>
        private Form ownerForm = null;
        /// <summary>
        /// Last font read in MarkDisplayNodeAsFixed; nothing else uses it.
        /// </summary>
        private Font treeFont;

        public InvalidMappingDisplayerForm(Form ownerUI) {
            InitializeComponent();
            if (ownerUI != null) {
                this.ownerForm = ownerUI;
                this.ownerForm.FormClosed += new FormClosedEventHandler(ownerForm_FormClosed);
            }
        }

        /// <summary>
        /// Hides the form only for ordinary closes of the owner; on an application exit call or
        /// Windows shutdown this handler does nothing.
        /// </summary>
        void ownerForm_FormClosed(object sender, FormClosedEventArgs e) {
            if ((e.CloseReason != CloseReason.ApplicationExitCall) && (e.CloseReason != CloseReason.WindowsShutDown)) {
                CloseEditor();
            }
        }

        /// <summary>
        /// Empties the tree and then hides the form. The object stays alive, so Open can show it
        /// again, but the caller must add the nodes again.
        /// </summary>
        private void CloseEditor() {
            Clear();
            this.Hide();
            this.Visible = false;
        }
        
        #region IInvalidMappingDisplayer Members

        /// <summary>
        /// Parent id -1 puts the node at the root, with cells taken from the Data array.
        /// HasChildren is set even though no children exist yet, so the node gets an expand button
        /// whose BeforeExpand lets the listener load children on demand.
        /// </summary>
        public void AddNode(IInvalidObjectDisplayNode invalidObjectDisplayNode) {
            System.Collections.ArrayList list = invalidObjectDisplayNode.Data;
            TreeListNode newNode = treeList1.AppendNode(list.ToArray(), -1);
            newNode.Tag = invalidObjectDisplayNode;
            invalidObjectDisplayNode.Tag = newNode;
            newNode.HasChildren = true;
        }
        /// <summary>
        /// Backing delegate that the explicit add/remove accessors combine subscribers into;
        /// treeList1_BeforeExpand invokes it directly. The other event fields below follow the same
        /// pattern.
        /// </summary>
        private InvalidObjectDisplayNodeExpanded invalidObjectDisplayNodeExpanded;

        public event InvalidObjectDisplayNodeExpanded OnInvalidObjectDisplayNodeExpanded {
            add {
                this.invalidObjectDisplayNodeExpanded = ((InvalidObjectDisplayNodeExpanded)(System.Delegate.Combine(this.invalidObjectDisplayNodeExpanded, value)));
            }
            remove {
                this.invalidObjectDisplayNodeExpanded = ((InvalidObjectDisplayNodeExpanded)(System.Delegate.Remove(this.invalidObjectDisplayNodeExpanded, value)));
            }
        }
        private DisplayNodeSelectionChanged displayNodeSelectionChanged;

        public event DisplayNodeSelectionChanged OnDisplayNodeSelectionChanged {
            add {
                this.displayNodeSelectionChanged = ((DisplayNodeSelectionChanged)(System.Delegate.Combine(this.displayNodeSelectionChanged, value)));
            }
            remove {
                this.displayNodeSelectionChanged = ((DisplayNodeSelectionChanged)(System.Delegate.Remove(this.displayNodeSelectionChanged, value)));
            }
        }
        private NavigateNodeMapping navigateNodeMapping;

        public event NavigateNodeMapping OnNavigateNodeMapping {
            add {
                this.navigateNodeMapping = ((NavigateNodeMapping)(System.Delegate.Combine(this.navigateNodeMapping, value)));
            }
            remove {
                this.navigateNodeMapping = ((NavigateNodeMapping)(System.Delegate.Remove(this.navigateNodeMapping, value)));
            }
        }
        private NavigateMapper navigateMapper;

        public event NavigateMapper OnNavigateMapper {
            add {
                this.navigateMapper = ((NavigateMapper)(System.Delegate.Combine(this.navigateMapper, value)));
            }
            remove {
                this.navigateMapper = ((NavigateMapper)(System.Delegate.Remove(this.navigateMapper, value)));
            }
        }
        private NavigateLinkNodeMapping navigateLinkNodeMapping;

        public event NavigateLinkNodeMapping OnNavigateLinkNodeMapping {
            add {
                this.navigateLinkNodeMapping = ((NavigateLinkNodeMapping)(System.Delegate.Combine(this.navigateLinkNodeMapping, value)));
            }
            remove {
                this.navigateLinkNodeMapping = ((NavigateLinkNodeMapping)(System.Delegate.Remove(this.navigateLinkNodeMapping, value)));
            }
        }
        private NavigateLinkMapper navigateLinkMapper;

        public event NavigateLinkMapper OnNavigateLinkMapper {
            add {
                this.navigateLinkMapper = ((NavigateLinkMapper)(System.Delegate.Combine(this.navigateLinkMapper, value)));
            }
            remove {
                this.navigateLinkMapper = ((NavigateLinkMapper)(System.Delegate.Remove(this.navigateLinkMapper, value)));
            }
        }

        /// <summary>
        /// Only direct children whose display type is InvalidMapper are removed; children of other
        /// types stay.
        /// </summary>
        public void ClearMappers(IInvalidObjectDisplayNode invalidObjectDisplayNode) {
            TreeListNode invalidNode = (TreeListNode)invalidObjectDisplayNode.Tag;
            List<int> itemsToRemove = new List<int>();
            foreach (TreeListNode node in invalidNode.Nodes) {
                IInvalidObjectDisplayNode displayNode = (IInvalidObjectDisplayNode)node.Tag;
                if (displayNode.Type == InvalidDisplayNodeType.InvalidMapper) {
                    itemsToRemove.Add(invalidNode.Nodes.IndexOf(node));
                }
            }
            // Removal goes from the highest index down so that earlier removals don't shift the
            // later ones. For example, with mappers at indices 1 and 3, index 3 is removed first
            // and index 1 still points at the right node.
            itemsToRemove.Reverse();
            foreach (int index in itemsToRemove) {
                invalidNode.Nodes.RemoveAt(index);
            }
        }

        /// <summary>
        /// Each mapper is appended under the tree node found through the parent's Tag. No
        /// HasChildren is set, so mapper rows get no expand button.
        /// </summary>
        public void AddMappers(IInvalidObjectDisplayNode invalidObjectDisplayNode, List<IInvalidObjectDisplayNode> notValidMappersListDisplayNode) {
            TreeListNode parentNode = (TreeListNode)invalidObjectDisplayNode.Tag;
            foreach (IInvalidObjectDisplayNode invalidMapper in notValidMappersListDisplayNode) {
                TreeListNode newNode = treeList1.AppendNode(invalidMapper.Data.ToArray(), parentNode.Id);
                newNode.Tag = invalidMapper;
                invalidMapper.Tag = newNode;
            }
        }

        public void Clear() {
            treeList1.Nodes.Clear();
        }

        public void SetTitle(string titleName) {
            Text = titleName;
        }

        /// <summary>
        /// Does nothing if the form is already visible. Otherwise it shows the form modeless, owned
        /// by ownerForm when one was given.
        /// </summary>
        public void Open() {
            if (!Visible) {
                if (this.ownerForm != null) {
                    Show(this.ownerForm);
                }
                else {
                    Show();
                }
            }

        }

        /// <summary>
        /// Only sets the flag and focuses the form. The strikeout appears when the tree next asks
        /// for cell styles in treeList1_NodeCellStyle.
        /// </summary>
        public void SetNodeAsFixed(IInvalidObjectDisplayNode invalidObjectDisplayNode) {
            invalidObjectDisplayNode.MarkedAsFixed = true;
            Focus();
        }

        /// <summary>
        /// Children of type InvalidLinkNode are gathered first and removed in a second loop, so the
        /// child collection is not changed while it is being enumerated.
        /// </summary>
        public void ClearLinks(IInvalidObjectDisplayNode invalidLinkObjectDisplayNode) {
            TreeListNode invalidLinkNode = (TreeListNode)invalidLinkObjectDisplayNode.Tag;
            List<TreeListNode> itemsToRemove = new List<TreeListNode>();
            foreach (TreeListNode node in invalidLinkNode.Nodes) {
                IInvalidObjectDisplayNode displayNode = (IInvalidObjectDisplayNode)node.Tag;
                if (displayNode.Type == InvalidDisplayNodeType.InvalidLinkNode) {
                    itemsToRemove.Add(node);
                }
            }
            foreach (TreeListNode node in itemsToRemove) {
                treeList1.Nodes.Remove(node);
            }

        }

        /// <summary>
        /// Works like AddMappers, but HasChildren is set on each link so that it can be expanded,
        /// which raises the expand event for that link in turn.
        /// </summary>
        public void AddLinks(IInvalidObjectDisplayNode node, List<IInvalidObjectDisplayNode> list) {
            TreeListNode parentNode = (TreeListNode)node.Tag;
            foreach (IInvalidObjectDisplayNode invalidLink in list) {
                TreeListNode newNode = treeList1.AppendNode(invalidLink.Data.ToArray(), parentNode.Id);
                newNode.Tag = invalidLink;
                invalidLink.Tag = newNode;
                newNode.HasChildren = true;
            }
        }

        /// <summary>
        /// Removes every child, whatever its type, unlike the type-filtered Clear methods.
        /// </summary>
        public void ClearLinksMappers(IInvalidObjectDisplayNode invalidLinkObjectDisplayNode) {
            TreeListNode parentNode = (TreeListNode)invalidLinkObjectDisplayNode.Tag;
            parentNode.Nodes.Clear();
        }

        public void AddLinksMappers(IInvalidObjectDisplayNode invalidObjectDisplayNode, List<IInvalidObjectDisplayNode> invalidLinkMappersList) {
            TreeListNode parentNode = (TreeListNode)invalidObjectDisplayNode.Tag;
            foreach (IInvalidObjectDisplayNode invalidLinkMapper in invalidLinkMappersList) {
                TreeListNode newNode = treeList1.AppendNode(invalidLinkMapper.Data.ToArray(), parentNode.Id);
                newNode.Tag = invalidLinkMapper;
                invalidLinkMapper.Tag = newNode;
            }
        }
        
        /// <summary>
        /// Same two-pass gather-then-remove as ClearLinks, filtered on InvalidCondition.
        /// </summary>
        public void ClearConditions(IInvalidObjectDisplayNode invalidObjectDisplayNode) {
            TreeListNode invalidNode = (TreeListNode)invalidObjectDisplayNode.Tag;

            List<TreeListNode> itemsToRemove = new List<TreeListNode>();
            foreach (TreeListNode node in invalidNode.Nodes) {
                IInvalidObjectDisplayNode displayNode = (IInvalidObjectDisplayNode)node.Tag;
                if (displayNode.Type == InvalidDisplayNodeType.InvalidCondition) {
                    itemsToRemove.Add(node);
                }
            }
            foreach (TreeListNode node in itemsToRemove) {
                treeList1.Nodes.Remove(node);
            }
        }

        public void AddConditions(IInvalidObjectDisplayNode invalidObjectDisplayNode, List<IInvalidObjectDisplayNode> invalidConditionList) {

            TreeListNode parentNode = (TreeListNode)invalidObjectDisplayNode.Tag;
            foreach (IInvalidObjectDisplayNode invalidCondition in invalidConditionList) {
                TreeListNode newNode = treeList1.AppendNode(invalidCondition.Data.ToArray(), parentNode.Id);
                newNode.Tag = invalidCondition;
                invalidCondition.Tag = newNode;
            }
        }
        #endregion

        /// <summary>
        /// Fires before a node opens, passing its display object so the listener can refill the
        /// node's children through the Clear/Add pairs.
        /// </summary>
        private void treeList1_BeforeExpand(object sender, BeforeExpandEventArgs e) {
            TreeListNode node = e.Node;
            invalidObjectDisplayNodeExpanded((IInvalidObjectDisplayNode)node.Tag);
        }

        /// <summary>
        /// Hovering over a cell focuses that node and column and shows a hand cursor, so rows
        /// behave like links. Anywhere else the cursor goes back to the default.
        /// </summary>
        private void treeList1_MouseMove(object sender, MouseEventArgs e) {
            TreeListHitInfo hitInfo = (sender as TreeList).CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.HitInfoType == HitInfoType.Cell) {
                hitInfo.Column.AppearanceCell.ForeColor = Color.Blue;
                treeList1.FocusedNode = hitInfo.Node;
                treeList1.FocusedColumn = hitInfo.Column;
                this.Cursor = Cursors.Hand;
                treeList1.ShowEditor();
            }
            else {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reports the first selected node to the selection listener.
        /// </summary>
        private void treeList1_SelectionChanged(object sender, EventArgs e) {
            TreeListNode node = treeList1.Selection[0];
            if (node != null) {
                displayNodeSelectionChanged((IInvalidObjectDisplayNode)node.Tag);
            }
        }

        /// <summary>
        /// Every cell is drawn blue. Nodes whose Tag is set and marked fixed also get a strikeout
        /// font.
        /// </summary>
        private void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e) {
            e.Appearance.ForeColor = Color.Blue;

            /* should be mark as fixed */
            if (e.Node.Tag != null && ((IInvalidObjectDisplayNode)e.Node.Tag).MarkedAsFixed) {
                MarkDisplayNodeAsFixed(e, (IInvalidObjectDisplayNode)e.Node.Tag);
            }
        }

        /// <summary>
        /// Reads the current cell font and builds a strikeout copy only when the font is not
        /// already struck through.
        /// </summary>
        private void MarkDisplayNodeAsFixed(GetCustomNodeCellStyleEventArgs e, IInvalidObjectDisplayNode invalidObjectDisplayNode) {
            if (e.Node.Tag.Equals(invalidObjectDisplayNode)) {
                this.treeFont = e.Appearance.Font;
                if (!this.treeFont.Strikeout) {
                    e.Appearance.Font = new Font(this.treeFont, FontStyle.Strikeout);
                }
            }
        }

        /// <summary>
        /// A user close, such as the title-bar button, is cancelled and turned into CloseEditor.
        /// The form is then hidden and cleared but kept for reuse. Other close reasons go ahead
        /// normally.
        /// </summary>
        private void InvalidMappingDisplayerForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
                CloseEditor();
            }
        }

        /// <summary>
        /// Turns a click into a navigation event for the node's type.
        /// </summary>
        private void treeList1_MouseClick(object sender, MouseEventArgs e) {
            TreeListHitInfo hitInfo = treeList1.CalcHitInfo(new Point(e.X, e.Y));
            // Clicks on the expand button or on empty space are ignored, so expanding a node does
            // not also navigate.
            if (hitInfo.HitInfoType == HitInfoType.Button || hitInfo.HitInfoType == HitInfoType.Empty) {
                return;
            }
            // Acts on the first selected node rather than on the node under the pointer.
            TreeListNode node = treeList1.Selection[0];

            IInvalidObjectDisplayNode displayNode = (IInvalidObjectDisplayNode)node.Tag;
            // Fixed nodes ignore clicks. InvalidCondition has no case, so clicking a condition
            // raises no event.
            if (!displayNode.MarkedAsFixed) {
                switch (displayNode.Type) {
                    case InvalidDisplayNodeType.InvalidOriginNode:
                        navigateNodeMapping(displayNode);
                        break;
                    case InvalidDisplayNodeType.InvalidMapper:
                        navigateMapper(displayNode);
                        break;
                    case InvalidDisplayNodeType.InvalidLinkNode:
                        navigateLinkNodeMapping(displayNode);
                        break;
                    case InvalidDisplayNodeType.InvalidLinkMapper:
                        navigateLinkMapper(displayNode);
                        break;
                }
            }
        }
    }
}
