/*
 * Deletes the selected links one at a time after asking the user through a confirmation service.
 * The service comes from the service factory in the constructor. Execute gives each link to the
 * service. It asks again for each link until the user answers Yes to all. After that answer, the
 * remaining links are deleted without prompting. A failure to remove one link is shown, and the
 * loop moves on to the next link.
 */
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.JalvoVan.Actions
{
	public class DeleteLinkAction : BaseJalvoVanContextAction
	{
		IDeleteLinkConfirmationService confirmationService;
		public DeleteLinkAction(IActionDefinition actionDefinition, ISelectionManager selectionManager, IBomEditorLogic bomEditorLogic, IServiceFactory serviceFactory, ITopologyManagement bomEditorTopologyManager, IBomExceptionDisplayer bomExceptionDisplayer) :
			base(actionDefinition, selectionManager, bomEditorTopologyManager, bomEditorLogic, bomExceptionDisplayer)
		{
			this.confirmationService = (IDeleteLinkConfirmationService) serviceFactory.GetService(typeof(IDeleteLinkConfirmationService));
		}

		public override void Execute()
		{
			INode[] linksToDelete = selectionManager.GetSelection();
			bool confirmAll = true;
            // This starting value is never used, because confirmAll is true on the first pass and
            // the service is asked at once.
            ConfirmationResult confirmationResult = ConfirmationResult.ResultUserCancel;
			foreach (INode nodeToDelete in linksToDelete)
			{
				ILink link = nodeToDelete as ILink;
				// The link is handed over even when no question is asked, so the service always
				// holds the link being processed.
				confirmationService.LinkToDelete = link;
                if (confirmAll)
                {
                    confirmationResult = confirmationService.Confirm();
                    // For example, answers Yes then Yes to all for links one and two mean link
                    // three reuses ResultYesToAll and is deleted without a prompt.
                    confirmAll = confirmationResult != ConfirmationResult.ResultYesToAll;
                }

                if (confirmationResult == ConfirmationResult.ResultYes ||
                    confirmationResult == ConfirmationResult.ResultYesToAll)
                {
                    try
                    {
                        bomEditorTopologyManager.DeleteLink(link);
                    }
					catch (RemoveLinkFailureException exp)
                    {
						bomExceptionDisplayer.Display(exp);
                    }
                }
                else if (confirmationResult == ConfirmationResult.ResultNo)
                {
                    // No stops the whole loop, so the remaining links are kept as well.
                    break;
                }
                else if (confirmationResult == ConfirmationResult.ResultUserCancel)
                {
                    return;
                }
			}
		}

		public override bool AllowOperation()
		{
			INode[] selection = this.selectionManager.GetSelection();
			bool allowOperation = true;
			foreach(INode node in selection)
			{
				// Any non-link makes the result false; an empty selection yields true.
				allowOperation &= node is ILink;
			}
			return allowOperation;
		}
	}
}
