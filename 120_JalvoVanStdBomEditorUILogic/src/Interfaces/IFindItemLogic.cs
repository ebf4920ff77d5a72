/*
 * Find-item logic with an Activate method; results come back through separate found and not-found
 * events rather than through a return value.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IFindItemLogic.
	/// </summary>
	public interface IFindItemLogic
	{
		#region Methods
        void Activate();
		#endregion Methods

        #region Events

        event ItemFoundEventHandler OnItemFound;
	    event ItemNotFoundEventHandler OnItemNotFound;
        #endregion Events
	}
}
