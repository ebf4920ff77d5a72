/*
 * Cuts a single selected BOM link: the user confirms in a dialog that names both ends of the link,
 * then the child node goes to the clipboard and the link is removed through the topology manager.
 * AllowOperation passes only when exactly one node is selected and that node is a link. Execute
 * still loops over the whole selection it reads, and copies any non-link node to the clipboard as
 * it is, with no prompt. The prompt text comes from each end's node type display name and masked
 * attribute value, built by the display attribute factory and the value convertor. A failed link
 * removal is shown to the user rather than thrown.
 */
using System.Collections;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// The cut action class.
    /// </summary>
    public class CutAction : BaseContextAction
    {
        #region Class members
        /// <summary>
        /// Command ID returned by GetActionID and ID; it is the same for every node type.
        /// </summary>
        private const string CutCommand = "mniCut";
        #endregion

        #region Instance members
        /// <summary>
        /// Receives the cut child nodes, and is written only when at least one node was collected.
        /// </summary>
        private readonly IClipboard clipboard;
        private readonly ITopologyManagement bomEditorTopologyManager;
        /// <summary>
        /// Shows a RemoveLinkFailureException from DeleteLink, so the loop can go on to the next
        /// node.
        /// </summary>
        private readonly IBomExceptionDisplayer bomExceptionDisplayer;
        private readonly IBomMessageDisplayer bomMessageDisplayer;
        /// <summary>
        /// Together with the convertor below, this produces the masked attribute value of each link
        /// end that appears in the confirmation message.
        /// </summary>
        private readonly IBOMEditorDisplayAttributeDefinitionFactory displayAttributeDefinitionFactory;
        private readonly IBomEditorAttributeValueConvertor bomEditorAttributeValueConvertor;
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="CutAction"/> instance.
        /// </summary>
        /// <param name="selectionManager">The selection manager.</param>
        /// <param name="clipboard">The clipboard.</param>
        /// <param name="bomEditorTopologyManager">The bom editor topology manager.</param>
        /// <param name="bomExceptionDisplayer">The custom message displayer.</param>
        /// <param name="bomMessageDisplayer">the bom message box.</param>
        /// <param name="displayAttributeDefinitionFactory">The display attribute definition factory.</param>
        /// <param name="bomEditorAttributeValueConvertor">The attributes value convertor.</param>
        public CutAction(ISelectionManager selectionManager, IClipboard clipboard,
            ITopologyManagement bomEditorTopologyManager, IBomExceptionDisplayer bomExceptionDisplayer,
            IBomMessageDisplayer bomMessageDisplayer,
            IBOMEditorDisplayAttributeDefinitionFactory displayAttributeDefinitionFactory,
            IBomEditorAttributeValueConvertor bomEditorAttributeValueConvertor)
            : base(selectionManager)
        {
            this.clipboard = clipboard;
            this.bomEditorTopologyManager = bomEditorTopologyManager;
            this.bomExceptionDisplayer = bomExceptionDisplayer;
            this.bomMessageDisplayer = bomMessageDisplayer;
            this.displayAttributeDefinitionFactory = displayAttributeDefinitionFactory;
            this.bomEditorAttributeValueConvertor = bomEditorAttributeValueConvertor;
        }
        #endregion

        #region Action ID calculation

        /// <summary>
        /// Returns the ID of the command
        /// </summary>
        /// <returns>The action id.</returns>
        public static string GetActionID()
        {
            return CutCommand;
        }

        /// <summary>
        /// The ID of the command.
        /// </summary>
        public override string ID
        {
            get { return GetActionID(); }
        }
        #endregion

        #region Public members
        /// <summary>
        /// Activates the command action.
        /// </summary>
        public override void Execute()
        {
            // Selection is read once here, and the manager is not queried again during the loop.
            INode[] selection = Selection;
            ArrayList copyNodes = new ArrayList();
            ILink parentItem;
            IMaskedDisplayAttributeDefinition parentPatternAttribute;
            object parentPatternName;
            string parentpatternNameString;
            IMaskedDisplayAttributeDefinition childPatternAttribute;
            object childPatternPatternName;
            string childpatternValueString;
            foreach (INode node in selection)
            { 
                // For a link the user is asked first, and the child, not the link itself, is what
                // goes to the clipboard.
                if(node is ILink)
                {
                    parentItem = (ILink)node;
                    parentPatternAttribute = displayAttributeDefinitionFactory.GetMaskedAttribute(parentItem.ParentNode.NodeType);
                    parentPatternName = bomEditorAttributeValueConvertor.GetAttributeDisplayValueWithRefToClassSpecialBehavior(parentItem.ParentNode, parentPatternAttribute);
                    parentpatternNameString = parentPatternName.ToString();

                    childPatternAttribute = displayAttributeDefinitionFactory.GetMaskedAttribute(parentItem.ChildNode.NodeType);
                    childPatternPatternName = bomEditorAttributeValueConvertor.GetAttributeDisplayValueWithRefToClassSpecialBehavior(parentItem.ChildNode, childPatternAttribute);
                    childpatternValueString = childPatternPatternName.ToString();
                    // Yes and YesToAll are treated alike below, and neither one stops the prompt
                    // for later links in this loop.
                    ConfirmationMessageButton[] confButtons = new ConfirmationMessageButton[] { ConfirmationMessageButton.YesToAll, ConfirmationMessageButton.No,ConfirmationMessageButton.Yes, ConfirmationMessageButton.NoToAll };

                    // The values go in this order: parent type display name, parent masked value,
                    // child type display name, child masked value.
                    object[] values = new object[4] { parentItem.ParentNode.NodeType.DisplayName, parentpatternNameString, parentItem.ChildNode.NodeType.DisplayName, childpatternValueString };
                    ConfirmationResult result = bomMessageDisplayer.Confirm(BomMessage.DeleteBomLink, confButtons, values);
                    if (result == ConfirmationResult.Yes || result == ConfirmationResult.YesToAll)
                    {   
                        // The child is queued before the delete is attempted, so it stays in the
                        // clipboard list even if DeleteLink throws.
                        copyNodes.Add(parentItem.ChildNode);
                        try
                        {
                            bomEditorTopologyManager.DeleteLink(parentItem);
                            
                        }
                        catch (RemoveLinkFailureException e)
                        {
                            // The error is shown and the loop goes on, so the exception does not
                            // leave Execute.
                            bomExceptionDisplayer.Display(e); 
                        }
                    }
                }
                else
                {
                    // Non-link nodes are copied as they are, with no prompt and no deletion.
                    copyNodes.Add(node);
                }
            }
            // If every prompt was answered No or NoToAll, nothing was collected, and the clipboard
            // keeps its earlier content.
            if(copyNodes.Count > 0)
            {
                // ToArray with typeof(INode) builds a real INode[] array, so the cast succeeds.
                clipboard.SetNodes((INode[])copyNodes.ToArray(typeof(INode)));
            }
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Determines whether the command is allowed.
        /// </summary>
        /// <returns>True if allowed, otherwise false.</returns>
        public override bool AllowOperation()
        {
            var selection = Selection;
            // base.AllowOperation rejects a null or empty selection first, so the && stops before
            // selection.Length is read on null. For example, one selected link gives true, while
            // two links or one plain node give false.
            return base.AllowOperation() && selection.Length == 1 && selection[0] is ILink;
        }
        #endregion
    }
}
