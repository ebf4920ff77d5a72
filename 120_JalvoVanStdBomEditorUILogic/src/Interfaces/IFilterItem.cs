/*
 * Filter item that exposes a key, a display name and whether it can be dragged, plus an event
 * raised when the item changes.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IFilterItem
	{
        #region Events

        event FilterItemChangedEventHandler OnFilterItemChanged;

        #endregion Events 

        #region Properties

        bool CanBeDragged
        {
            get;
        }

        FilterItemKey FilterItemKey
        {
            get;
        }

        string FilterItemName
        {
            get;
        }

        #endregion Properties 
    }
}
