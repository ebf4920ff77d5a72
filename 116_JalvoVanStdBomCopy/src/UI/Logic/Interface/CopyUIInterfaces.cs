/*
 * Defines a view contract that reports the user's chosen destination action by its string
 * identifier.
 */
namespace JalvoVan.Std.Bom.Copy.UI.Logic.Interface
{
    public delegate void SelectDestinationActionSelected(string ActionId);
    public interface ISelectDestinationActionsUI
    {
        event SelectDestinationActionSelected onSelectDestinationActionSelected;
    }

}
