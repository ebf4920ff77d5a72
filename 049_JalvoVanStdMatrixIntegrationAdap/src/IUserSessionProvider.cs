/*
 * Creates expiring user sessions from an authentication protocol and data, and reassigns a
 * session's user id.
 */
using JalvoVan.Std.SessionManagement.Authentication;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface IUserSessionProvider
    {
        /// <summary>
        /// Returns the new session as a string rather than as an ISmSession.
        /// </summary>
        string CreateUserSessionWithExpiration(string AuthenticationProtocol, IAuthenticationData AuthenticationData);
        void ChangeSessionUserId(ISmSession session, int UserId);
    }
}
