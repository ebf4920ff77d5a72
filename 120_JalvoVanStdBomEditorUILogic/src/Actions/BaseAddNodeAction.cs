using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// The base operation add node action class.
    /// </summary>
    public abstract class BaseAddNodeAction : BaseContextAction
    {
        #region Instance members
        private readonly INodesSelector nodesSelector;
        private readonly ITopologyManagement topologyManagement;
        private readonly IBaseLinkNodeType hierLinkNodeType;
        /// <summary>
        /// Rewritten on every ParentNode read; it holds no state between calls.
        /// </summary>
        private INode parentNode;
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="BaseAddNodeAction" /> instance.
        /// </summary>
        /// <param name="selectionManager">The selection manager instance.</param>
        /// <param name="nodesSelector">The node selector instance.</param>
        /// <param name="topologyManagement">The topology management instance.</param>
        /// <param name="hierLinkNodeType">The physical hierarchy link node type.</param>
        public BaseAddNodeAction(ISelectionManager selectionManager, INodesSelector nodesSelector,
            ITopologyManagement topologyManagement, IBaseLinkNodeType hierLinkNodeType)
            : base(selectionManager)
        {
            this.nodesSelector = nodesSelector;
            this.topologyManagement = topologyManagement;
            this.hierLinkNodeType = hierLinkNodeType;
        }
        #endregion

        #region ReadOnly properties
        /// <summary>
        /// The current selected node.
        /// </summary>
        protected INode ParentNode
        {
            get
            {
                // Assumes at least one selected node; AllowOperation guarantees exactly one before
                // Execute is offered.
                parentNode = Selection[0];
                // A selected link stands for its child item, so new nodes go under the child
                // rather than under the link itself.
                if (parentNode is ILink)
                {
                    parentNode = ((ILink)parentNode).ChildNode;
                }
                return parentNode;
            }
        }
        #endregion

        #region Public members
        /// <summary>
        /// Determines whether the command is allowed.
        /// </summary>
        public override bool AllowOperation()
        {
            // Adding needs exactly one target; multi-selection is refused before ParentNode
            // indexes element zero.
            if (!base.AllowOperation() || Selection.Length != 1)
            {
                return false;
            }

            var compositionTypes = ParentNode.NodeType.GetAllowedCompositionTypes(hierLinkNodeType);
            // The action is offered only when the parent type allows at least one composition
            // through the hierarchy link type.
            return compositionTypes.Length > 0;
        }


        /// <summary>
        /// Activates the command action.
        /// </summary>
        public override void Execute()
        {
            // ParentNode is read after the picker returns, so it reflects the selection at that
            // moment.
            var selectedNodes = nodesSelector.GetNodes(true);
            var selected = ParentNode;
            foreach (var node in selectedNodes)
            {
                // Link nodes returned by the picker are skipped; only items are attached.
                if (node.NodeType is ILinkNodeType)
                {
                    continue;
                }
                try
                {
                    topologyManagement.AddNode(node, selected);
                }
                catch (Exceptions.AddLinkFailedException)
                {
                    // A failed link for one node does not stop the rest; failures are dropped
                    // without notice.
                    continue;
                }
            }
        }
        #endregion
    }
}
