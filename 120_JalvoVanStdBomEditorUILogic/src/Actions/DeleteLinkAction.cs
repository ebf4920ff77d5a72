/*
 * Deletes every selected BOM link after asking the user, one confirmation per link, and one answer
 * can cover all the remaining links. AllowOperation requires a non-empty selection made only of
 * links, and the unchecked cast in Execute depends on that. Each prompt names both ends of the
 * link by node type display name and masked attribute value, and the deletion goes through the
 * topology manager.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Actions
{
    /// <summary>
    /// The delete link action.
    /// </summary>
    public class DeleteLinkAction : BaseContextAction
    {
        #region Class members
        /// <summary>
        /// Fixed command ID shared by GetActionID and ID.
        /// </summary>
        private const string DeleteLinkCommand = "stdDirectBOMDeleteLinkCommand";
        #endregion

        #region Instance members
        private readonly ITopologyManagement bomEditorTopologyManager;
        private readonly IBomMessageDisplayer bomMessageDisplayer;
        /// <summary>
        /// Together with the convertor below, this supplies the masked value shown for each link
        /// end in the prompt.
        /// </summary>
        private readonly IBOMEditorDisplayAttributeDefinitionFactory displayAttributeDefinitionFactory;
        private readonly IBomEditorAttributeValueConvertor bomEditorAttributeValueConvertor;
        #endregion

        #region CTORs
        /// <summary>
        /// Initiates a new <see cref="DeleteLinkAction"/> instance.
        /// </summary>
        /// <param name="selectionManager">The selection manager.</param>
        /// <param name="bomEditorTopologyManager">The bom editor topology manager.</param>
        /// <param name="bomMessageDisplayer">the bom message box.</param>
        /// <param name="displayAttributeDefinitionFactory">The display attribute definition factory.</param>
        /// <param name="bomEditorAttributeValueConvertor">The attributes value convertor.</param>
        public DeleteLinkAction(ISelectionManager selectionManager,
            ITopologyManagement bomEditorTopologyManager,
            IBomMessageDisplayer bomMessageDisplayer,
            IBOMEditorDisplayAttributeDefinitionFactory displayAttributeDefinitionFactory,
            IBomEditorAttributeValueConvertor bomEditorAttributeValueConvertor)
            : base(selectionManager)
        {
            this.bomEditorTopologyManager = bomEditorTopologyManager;
            this.bomMessageDisplayer = bomMessageDisplayer;
            this.displayAttributeDefinitionFactory = displayAttributeDefinitionFactory;
            this.bomEditorAttributeValueConvertor = bomEditorAttributeValueConvertor;
        }
        #endregion

        #region Action ID calculation

        /// <summary>
        /// Returns the ID of the command
        /// </summary>
        /// <returns>The action ID.</returns>
        public static string GetActionID()
        {
            return DeleteLinkCommand;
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
            INode[] selection = Selection;
            // doForAll stays true while each link still needs its own prompt, and only a YesToAll
            // answer turns it off.
            bool doForAll = true;
            // answer holds the last reply, and it is reused for every later link once prompting
            // stops.
            ConfirmationResult answer = ConfirmationResult.No;
            foreach (INode node in selection)
            {
                // This cast has no check, because AllowOperation is what guarantees that every
                // node is an ILink.
                ILink item = (ILink)node;
                if (doForAll)
                {
                    IMaskedDisplayAttributeDefinition parentPatternAttribute = displayAttributeDefinitionFactory.GetMaskedAttribute(item.ParentNode.NodeType);
                    object parentPatternName = bomEditorAttributeValueConvertor.GetAttributeDisplayValueWithRefToClassSpecialBehavior(item.ParentNode, parentPatternAttribute);
                    // ToString turns the convertor's result into the text placed in the prompt
                    // values.
                    string parentpatternNameString = parentPatternName.ToString();

                    IMaskedDisplayAttributeDefinition childPatternAttribute = displayAttributeDefinitionFactory.GetMaskedAttribute(item.ChildNode.NodeType);
                    object childPatternPatternName = bomEditorAttributeValueConvertor.GetAttributeDisplayValueWithRefToClassSpecialBehavior(item.ChildNode, childPatternAttribute);
                    string childpatternValueString = childPatternPatternName.ToString();
                    ConfirmationMessageButton[] confButtons = new ConfirmationMessageButton[] { ConfirmationMessageButton.YesToAll, ConfirmationMessageButton.No, ConfirmationMessageButton.Yes, ConfirmationMessageButton.NoToAll };

                    // The values go in this order: parent type display name, parent masked value,
                    // child type display name, child masked value.
                    object[] values = new object[4] { item.ParentNode.NodeType.DisplayName, parentpatternNameString, item.ChildNode.NodeType.DisplayName, childpatternValueString };
                    answer = bomMessageDisplayer.Confirm(BomMessage.DeleteBomLink, confButtons, values);
                    // Example with three links: Yes on the first deletes it and prompts again, and
                    // YesToAll on the second deletes it, so the third is deleted with no prompt.
                    doForAll = answer == ConfirmationResult.YesToAll ? false : true;
                }
                // A No answer matches none of these branches, so that link is skipped and the user
                // is prompted for the next one.
                if (answer == ConfirmationResult.Yes || answer == ConfirmationResult.YesToAll)
                {
                    try
                    {
                        bomEditorTopologyManager.DeleteLink(item);
                    }
                    catch (RemoveLinkFailureException)
                    {
                        // A failed removal is dropped silently here, unlike in CutAction, and the
                        // remaining links are still processed.
                        continue;
                    }
                }
                else if (answer == ConfirmationResult.Cancel)
                {
                    // Cancel stops the loop, and since nothing follows the loop, this ends Execute
                    // just as return does.
                    break;
                }
                else if (answer == ConfirmationResult.NoToAll)
                {
                    // NoToAll leaves this link and all later ones in place. For example, No then
                    // NoToAll on three links deletes none and never prompts for the third.
                    return;
                }
            }
        }

        /// <summary>
        /// Determines whether the command is allowed.
        /// </summary>
        /// <returns>True if allowed, otherwise false.</returns>
        public override bool AllowOperation()
        {
            // The base check rejects a null or empty selection before any node is inspected.
            if (base.AllowOperation())
            {
                var selection = Selection;
                foreach (var node in selection)
                {
                    if (!(node is ILink))
                    {
                        // A single non-link node disables the action for the whole selection.
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        #endregion
    }
}
