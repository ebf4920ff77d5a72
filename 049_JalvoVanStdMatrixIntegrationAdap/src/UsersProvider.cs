/*
 * Fetches all users through the session's security object once, then returns that cached list on
 * every later call, whatever session is passed, and returns null until a fetch succeeds.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    class UsersProvider : IUsersProvider {
        public ISmUsers m_usersList;
        public ISmUsers GetUsersList(ISmSession Session) {
            if ((m_usersList == null) && (Session != null) && (Session.SmSecurity != null)) {
                m_usersList = Session.SmSecurity.GetAllUsers();
            }
            return m_usersList;
        }
    }
}
