/*
 * Pastes the clipboard's nodes under the single selected item, using the topology manager first to
 * check and then to create each link. A validation pass aborts the whole paste with an error
 * message if any link is disallowed. The adding pass that follows restores the original selection
 * before each add and finally selects whatever the last add left selected.
 */
using System;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    public class PasteAction : BaseContextAction
    {
        private const String PasteCommand = "mniPaste";

        private readonly ISelectionManager selectionManager;
        private readonly IClipboard clipboard;
        private readonly ITopologyManagement bomEditorTopologyManager;
        private readonly IBomMessageDisplayer bomMessageDisplayer;

        public PasteAction(ISelectionManager selectionManager, IClipboard clipboard, 
            ITopologyManagement bomEditorTopologyManager,
            IBomMessageDisplayer bomMessageDisplayer)
            : base(selectionManager)
        {
            this.selectionManager = selectionManager;
            this.clipboard = clipboard;
            this.bomEditorTopologyManager = bomEditorTopologyManager;
            this.bomMessageDisplayer = bomMessageDisplayer;
        }

        /// <summary>
        /// Resolves the paste target from the first selected item. A selected link resolves to its
        /// child node, so pasting onto a link adds beneath that node. A non-empty selection is
        /// required, which AllowOperation ensures by demanding exactly one item.
        /// </summary>
        protected INode ParentNode {
            get
            {
                var node = Selection[0];
                if (node is ILink)
                {
                    node = ((ILink)node).ChildNode;
                }
                return node;
            }
        }

        public static String GetActionID()
        {
            return PasteCommand;
        }

        public override String ID
        {
            get { return GetActionID(); }
        }

        public override void Execute()
        {
            var nodes = clipboard.GetNodes();
            var parentNode = ParentNode;
            // Every node is checked before any is added, so a single disallowed link leaves the
            // structure untouched.
            foreach (var node in nodes)
            {
                if (!bomEditorTopologyManager.IsLinkAllowed(parentNode, node))
                {
                    bomMessageDisplayer.DisplayError(BomMessage.TryingToAddNotAllowedLink, parentNode.DisplayValue, node.DisplayValue);
                    return;
                }
            }
            var selection = Selection;
            var nodeSelection = selection;
            foreach (var node in nodes)
            {
                // A node whose link cannot be added is skipped, and the loop continues with the
                // remaining nodes.
                try
                {
                    bomEditorTopologyManager.AddNode(node);
                }
                catch (AddLinkFailedException)
                {
                }
                // Captures the selection as the add left it, then restores the original so the
                // next add starts from the same selection.
                nodeSelection = Selection;
                selectionManager.SetSelection(selection);
            }
            selectionManager.SetSelection(nodeSelection);
        }

        public override Boolean AllowOperation()
        {
            if (!base.AllowOperation())
            {
                return false;
            }
            var nodes = clipboard.GetNodes();
            return Selection.Length == 1 && nodes.Length > 0;
        }
    }
}
