/*
 * Declares how focus ownership competitors are registered with a manager.
 */
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public interface IFocusOwnershipManager
    {
        void RegisterCompetitor(IFocusOwnershipCompetitor focusOwnershipCompetitor); 
    }
}
