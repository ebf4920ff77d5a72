/*
 * Logic for a find-item message box that displays a message and reports, as a boolean, whether to
 * show it again.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IFindItemMessageBoxUILogic.
	/// </summary>
	public interface IFindItemMessageBoxUILogic
	{
        #region Methods

        bool ShowThisMessageAgain();
        void DisplayDialog(string displayMessage);

        #endregion Methods
    }
}
