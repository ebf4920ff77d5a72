/*
 * Find-item logic with Activate, a method that returns a new FindItemRequest object, and an event
 * for find requests; the Properties region is empty.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IFindItemUILogic.
	/// </summary>
	public interface IFindItemUILogic
	{
        #region Methods

        void Activate();
        FindItemRequest CreateFindItemRequestObject();

        #endregion Methods

        #region Events

        event FindItemEventHandler OnFindItemRequest;

        #endregion Events
        
        #region Properties

        #endregion Properties
    }
}
