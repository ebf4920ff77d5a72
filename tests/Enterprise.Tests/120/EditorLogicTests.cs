/*
 * Checks four parts of the BOM editor logic with small in-memory fakes. Column layouts are saved
 * by one PersistencyManager into a dictionary store and read back by a second manager on the same
 * store, and the store stays empty when nothing was marked changed. The copy command is gated on
 * the selection and puts the child parts of links on the clipboard. A two-way table drops reverse
 * lookups on overwrite and removal. Each test builds its own store, selection or table, so the
 * tests share no state.
 */
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Bom;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Actions;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using Xunit;

namespace Enterprise.Tests.Part120
{
    public class EditorLogicTests
    {
        // The preference store the PLM client gives the editor (system configuration), kept in memory.
        class MemoryStore : IPersistencyStore
        {
            /// <summary>
            /// Public so a test can look at exactly which keys the manager wrote.
            /// </summary>
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public void Store(string key, object value) { Values[key] = value; }
            /// <summary>
            /// An unknown key gives null instead of throwing, so a manager reading a fresh store
            /// finds no saved preference.
            /// </summary>
            public object Restore(string key) { object v; return Values.TryGetValue(key, out v) ? v : null; }
        }

        /// <summary>
        /// One object serves as both the definition and its type, because AttributeType returns
        /// this; every instance is a writable string attribute that is neither a primary key nor a
        /// service attribute.
        /// </summary>
        class Attribute : IAttributeDefinition, IAttributeType
        {
            public Attribute(string name) { Name = name; }
            public string Name { get; private set; }
            public IAttributeType AttributeType { get { return this; } }
            public AttributeTypeEnum Type { get { return AttributeTypeEnum.String; } }
            public bool IsReadOnly { get { return false; } }
            public bool IsPrimaryKey { get { return false; } }
            public bool IsServiceAttribute { get { return false; } }
        }

        /// <summary>
        /// A link whose parent and child can be set freely; it has no node type or attributes, and
        /// CloneObject hands back the same instance.
        /// </summary>
        class Node : ILink
        {
            public INodeType NodeType { get { return null; } }
            public INodeAttributes Attributes { get { return null; } }
            public string DisplayValue { get { return "n"; } }
            public INode CloneObject() { return this; }
            public void Refresh() { }
            public INode ParentNode { get; set; }
            public INode ChildNode { get; set; }
        }

        /// <summary>
        /// Listener registration does nothing, so selection changes raise no events; the selection
        /// starts, and clears back to, an empty array rather than null.
        /// </summary>
        class Selection : ISelectionManager
        {
            public INode[] Nodes = new INode[0];
            public void SetSelection(INode[] selection) { Nodes = selection; }
            public INode[] GetSelection() { return Nodes; }
            public void RegisterListener(ISelectionManagerListener listener) { }
            public void UnregisterListener(ISelectionManagerListener listener) { }
            public void ClearSelection() { Nodes = new INode[0]; }
        }

        /// <summary>
        /// Builds new definitions on every call, so a second session starts from untouched columns
        /// and any changed value it shows can only come from the store.
        /// </summary>
        static IDisplayAttributeDefinition[] Columns()
        {
            return new IDisplayAttributeDefinition[]
            {
                new DisplayAttributeDefinition(null, new Attribute("TDM_ID"), "Number", null, null),
                new DisplayAttributeDefinition(null, new Attribute("TDM_QUANTITY"), "Quantity", null, null),
            };
        }

        [Fact]
        public void ColumnLayoutIsStoredAndComesBackInTheNextSession()
        {
            var store = new MemoryStore();
            string prefix = PersistencyConstants.BOMTreeViewKeyPrefix;
            var columns = Columns();
            var manager = new PersistencyManager(new DisplayAttributeStorage(), store);
            manager.SetDisplayAttributeDefinitions(prefix, columns);
            columns[1].Visibility = new Visibility(false);
            columns[1].Width = new Width(120);
            // Edits to the definitions are written only after this mark;
            // UnchangedLayoutIsNotWritten shows StorePreferences writes nothing without it.
            manager.MarkAttributesAsChanged(prefix);
            manager.StorePreferences();

            var next = new PersistencyManager(new DisplayAttributeStorage(), store);
            // Fresh columns again, so column 1 can come back hidden with width 120 only from what
            // the first manager stored.
            next.SetDisplayAttributeDefinitions(prefix, Columns());
            IDisplayAttributeDefinition[] restored = next.RestorePreferences(prefix);

            // Column 0 was never changed, so it keeps its visible state.
            Assert.True(restored[0].Visibility.Visible);
            Assert.False(restored[1].Visibility.Visible);
            Assert.Equal(120, restored[1].Width.Value);
        }

        [Fact]
        public void UnchangedLayoutIsNotWritten()
        {
            var store = new MemoryStore();
            var manager = new PersistencyManager(new DisplayAttributeStorage(), store);
            manager.SetDisplayAttributeDefinitions(PersistencyConstants.BOMTreeViewKeyPrefix, Columns());
            manager.StorePreferences();
            // No column was marked changed, so the dictionary gets no key at all.
            Assert.Empty(store.Values);
        }

        [Fact]
        public void CopyIsRefusedWithoutSelectionAndCopiesTheChildPartsOfLinks()
        {
            var selection = new Selection();
            var clipboard = new BomClipboard();
            var copy = new CopyAction(selection, clipboard);
            Assert.Equal("mniCopy", copy.ID);
            // With the empty starting selection the command refuses to run.
            Assert.False(copy.AllowOperation());

            var part = new Node();
            // The selected item is a link to part; the test expects the clipboard to hold that
            // child part, not the link itself.
            selection.SetSelection(new INode[] { new Node { ChildNode = part } });
            Assert.True(copy.AllowOperation());
            copy.Execute();
            Assert.Same(part, clipboard.GetNodes()[0]);
        }

        [Fact]
        public void ALinkMovedToAnotherTreeNodeOrRemovedIsNoLongerFoundFromItsOldNode()
        {
            var linksToTreeNode = new BidirectionalHashtable();
            linksToTreeNode["link 1"] = "node 1";
            // Reassigning key "link 1" must also drop the reverse entry for "node 1", which is why
            // the lookup at the assertion returns null.
            linksToTreeNode["link 1"] = "node 2";
            linksToTreeNode.Add("link 2", "node 3");
            // Removing the key drops both directions, so "node 3" no longer counts as a value.
            linksToTreeNode.Remove("link 2");

            Assert.Null(linksToTreeNode.GetKeyByValue("node 1"));
            Assert.Equal("link 1", linksToTreeNode.GetKeyByValue("node 2"));
            Assert.False(linksToTreeNode.ContainsValue("node 3"));
        }
    }
}
