/*
 * Reads the user list through an already open ISmSession.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface IUsersProvider
    {
        ISmUsers GetUsersList(ISmSession session);
    }
}
