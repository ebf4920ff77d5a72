/*
 * A competitor raises OnClaimFocus passing itself, and gives up focus through
 * RemoveFocusOwnership.
 */
namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    public delegate void ClaimFocusRequestEventHandler(IFocusOwnershipCompetitor competitor);

    public interface IFocusOwnershipCompetitor
    {
        event ClaimFocusRequestEventHandler OnClaimFocus;

        void RemoveFocusOwnership();
    }
}
