/*
 * Logic for the end-of-tree dialog, with Activate plus two boolean queries for the show-again and
 * search-from-top choices.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IFindItemReachedEndOfTreeUILogic.
	/// </summary>
	public interface IFindItemReachedEndOfTreeUILogic
	{
        #region Methods

        bool ShowThisMessageAgain();
        bool SearchFromTopTree();
        void Activate();

        #endregion Methods
    }
}
