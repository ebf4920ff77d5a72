using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// The add new part action class.
    /// </summary>
    public class AddNewPartAction : BaseContextAction
    {
        #region Class members
        /// <summary>
        /// Fixed ID; unlike the catalog action it does not vary by node type.
        /// </summary>
        private const string AddNewPart = "stdDirectBOMAddNewPart";
        #endregion

        #region Instance members
        private readonly IBaseLinkNodeType hierLinkNodeType;
        private readonly ITopologyManagement bomEditorTopologyManager;
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="AddNewPartAction" /> action instance.
        /// </summary>
        /// <param name="hierLinkNodeType">The physical hierarchy link node type.</param>
        /// <param name="selectionManager">The selection manager.</param>
        /// <param name="bomEditorTopologyManager">The topology management instance.</param>
        public AddNewPartAction(IBaseLinkNodeType hierLinkNodeType,
            ISelectionManager selectionManager, ITopologyManagement bomEditorTopologyManager)
            : base(selectionManager)
        {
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
            // Both arguments come from the parent's type, so the second is the same value as the
            // first.
            var nodeType = this.ParentNode.NodeType;
            bomEditorTopologyManager.AddNewPart(this.ParentNode.NodeType, nodeType);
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
                // A selected link stands for its child item, which becomes the parent of the new
                // part.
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
        /// <returns>The action id.</returns>
        public static string GetActionID()
        {
            return AddNewPart;
        }
        /// <summary>
        /// The ID of the command.
        /// </summary>
        public override string ID
        {
            get { return GetActionID(); }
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
            // Enabled only when the parent type allows at least one composition through the
            // hierarchy link type.
            return compositionTypes.Length > 0;
        }
        #endregion
    }
}
