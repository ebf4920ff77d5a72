/*
 * Coordinates an options dialog with two option pages. The editable general options and the
 * editable replace-part options are set beforehand; Activate hands them to their page logics and
 * then shows the dialog. The dialog's accept and discard events apply or cancel the changes on
 * both option sets.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class OptionsScreenUILogic : IOptionsScreenUILogic
	{
		private readonly IOptionsScreenUI optionsScreenUI;

		private readonly IGeneralOptionsUILogic generalOptionsUILogic;
		private readonly IReplacePartOptionsUILogic replacePartOptionsUILogic;
		/// <summary>
		/// Null until SetGeneralOptions is called. Activate and both event handlers use it without
		/// a check, so it must be set before either runs.
		/// </summary>
		private IEditableGeneralOptions editableGeneralOptions;
		private IEditableReplacePartOptions editableReplacePartOptions;

		public OptionsScreenUILogic(IOptionsScreenUI optionsScreenUI, IGeneralOptionsUILogic generalOptionsUILogic, IReplacePartOptionsUILogic replacePartOptionsUILogic)
		{
			this.optionsScreenUI = optionsScreenUI;
			this.optionsScreenUI.OnAcceptChanges += new AcceptOptionsChangesEventHandler(optionsScreenUI_OnAcceptChanges);
			this.optionsScreenUI.OnDiscardChanges += new DiscardOptionsChangesEventHandler(optionsScreenUI_OnDiscardChanges);
			this.generalOptionsUILogic = generalOptionsUILogic;
			this.replacePartOptionsUILogic = replacePartOptionsUILogic;
		}

		private void optionsScreenUI_OnAcceptChanges()
		{
			this.editableGeneralOptions.ApplyChanges();
			this.editableReplacePartOptions.ApplyChanges();
		}

		private void optionsScreenUI_OnDiscardChanges()
		{
			this.editableGeneralOptions.CancelChanges();
			this.editableReplacePartOptions.CancelChanges();
		}

		#region IOptionsScreenUILogic Members

		public void SetGeneralOptions(IEditableGeneralOptions generalOptions)
		{
			this.editableGeneralOptions = generalOptions;
		}

		public void SetReplacePartOptions(IEditableReplacePartOptions replacePartOptions)
		{
			this.editableReplacePartOptions = replacePartOptions;
		}

		public void Activate(bool showModal)
		{
			this.generalOptionsUILogic.SetOptions(this.editableGeneralOptions);
			// Only the replace-part options are refreshed before they are handed to their page
			// logic; the general options are passed on as they are.
			this.editableReplacePartOptions.Refresh();
			this.replacePartOptionsUILogic.SetOptions(this.editableReplacePartOptions);
			this.optionsScreenUI.ShowSessionDialog(showModal);
		}

		#endregion
	}
}
