using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// The add from catalog action class.
    /// </summary>
    public class AddFromCatalogAction : BaseContextAction
    {
        #region Class members
        /// <summary>
        /// Base of the action ID; each catalog node type gets its own ID with the type name
        /// appended.
        /// </summary>
        private const string AddFromCatalog = "stdDirectBOMAddFromCatalog";
        #endregion

        #region Instance members
        private readonly INodeType addNodeType;
        private readonly IBaseLinkNodeType hierLinkNodeType;
        private readonly ITopologyManagement bomEditorTopologyManager;
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="AddFromCatalogAction" /> action instance.
        /// </summary>
        /// <param name="addNodeType">The nodeType of the action.</param>
        /// <param name="hierLinkNodeType">The physical hierarchy link node type.</param>
        /// <param name="selectionManager">The selection manager.</param>
        /// <param name="bomEditorTopologyManager">The topology management instance.</param>
        public AddFromCatalogAction(INodeType addNodeType, IBaseLinkNodeType hierLinkNodeType,
            ISelectionManager selectionManager, ITopologyManagement bomEditorTopologyManager)
            : base(selectionManager)
        {
            this.addNodeType = addNodeType;
            this.hierLinkNodeType = hierLinkNodeType;
            this.bomEditorTopologyManager = bomEditorTopologyManager;
        }
        #endregion

        #region Public members
        /// <summary>
        /// Activates the command action.
        /// </summary>
        public override void Execute()
        {
            var nodeType = this.addNodeType;
            // Passes the parent's type and the type this action was built for, not the nodes
            // themselves.
            bomEditorTopologyManager.AddNodeFromCatalog(this.ParentNode.NodeType, nodeType);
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
                // Element zero is safe only after AllowOperation has confirmed exactly one
                // selected node.
                INode parentNode = Selection[0];
                // A selected link is replaced by its child so the catalog item is added under the
                // child item.
                if (parentNode is ILink)
                {
                    parentNode = ((ILink)parentNode).ChildNode;
                }
                return parentNode;
            }
        }
        #endregion

        #region Action ID calculation
        /// <summary>
        /// Gets the action ID according to the node type name.
        /// </summary>
        /// <param name="nodeType">The node type.</param>
        /// <returns>The action id.</returns>
        public static string GetActionID(INodeType nodeType)
        {
            // With no node type the bare base ID is returned, with no suffix.
            if (nodeType == null) { return AddFromCatalog; }
            // For a type named "Bolt" this gives "stdDirectBOMAddFromCatalog_Bolt".
            return string.Format("{0}_{1}", AddFromCatalog, nodeType.Name);
        }
        /// <summary>
        /// The ID of the command.
        /// </summary>
        public override string ID
        {
            get { return GetActionID(this.addNodeType); }
        }
        #endregion

        #region AllowOperation implementation
        /// <summary>
        /// Determines whether the command is allowed.
        /// </summary>
        /// <returns>True if allowed, otherwise false.</returns>
        public override bool AllowOperation()
        {
            // Single selection only; this also protects the Selection[0] read in ParentNode.
            if (!base.AllowOperation() || Selection.Length != 1)
            {
                return false;
            }

            var compositionTypes = this.ParentNode.NodeType.GetAllowedCompositionTypes(hierLinkNodeType);
            // Enabled only when the parent type allows some composition through the hierarchy link
            // type.
            return compositionTypes.Length > 0;
        }
        #endregion
    }
}
