/*
 * Message box UI for find results that displays a given message and raises an event when its
 * don't-show-again flag changes.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IFindItemMessageBoxUI.
	/// </summary>
	public interface IFindItemMessageBoxUI
	{
        #region Methods

        void DisplayDialog(string displayMessage);

        #endregion Methods

        #region Events

        event DontShowThisMessageAgainEventHandler OnDontShowThisMessageAgainFlagChanged;

        #endregion Events 
	}
}
