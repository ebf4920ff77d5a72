/*
 * Options screen UI. It shows its dialog modal or modeless, hands out its general-options and
 * replace-part-options sub-UIs, and raises events to accept or discard changes.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IOptionsScreenUI.
	/// </summary>
	public interface IOptionsScreenUI
	{
        #region Methods

        void ShowSessionDialog(bool showModal);
        IGeneralOptionsUI GetGeneralOptionsUI();
        IReplacePartOptionsUI GetReplacePartOptionsUI();

        #endregion Methods

        #region Events

        event AcceptOptionsChangesEventHandler OnAcceptChanges;
        event DiscardOptionsChangesEventHandler OnDiscardChanges;

        #endregion Events
	}
}
