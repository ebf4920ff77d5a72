/*
 * Opens a PLM session for a signed-in user through SessionUtility. A database for "dora" is added,
 * a user session is created with her credentials, and its id and replica are stored in UserInfo.
 * SessionUtility.SmSession then returns a session on that replica for that login, and the same
 * object on each later call. Logout clears the stored id, the cached session and the runtime's
 * context for it.
 */
using Enterprise.Tests.Part134;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SessionManagement.Authentication.Modules;
using JalvoVan.Std.SessionManagement.Connection.Providers;
using Xunit;

namespace Enterprise.Tests.Part103
{
    public class SessionUtilityTests
    {
        [Fact]
        public void SignedInUsersSessionIsOpenedOnItsSystemUntilLogout()
        {
            string replica = SessionRuntimeTests.AddDatabase("dora", "pw");
            string usid = JalvoVanRuntime.GetInstance().CreateUserSession("jalvovan", new AuthenticationHelper().CreateJalvoVanAuthenticationData(replica, "dora", "pw"));
            UserInfo.GetInstance().SessionInfo = new SessionInfo(usid, replica);

            ISmSession session = SessionUtility.SmSession;
            Assert.Equal("dora", session.UserMetaInfo.UserLogin);
            Assert.Equal(replica, session.Database.ReplicaIdentifier);
            // The second read returns the cached session rather than opening another.
            Assert.Same(session, SessionUtility.SmSession);

            SessionUtility.Logout();
            Assert.Null(UserInfo.GetInstance().SessionInfo.Usid);
            Assert.Null(SessionUtility.SmSession);
            // After logout the runtime no longer holds a context for the old session id.
            Assert.Null(JalvoVanRuntime.GetInstance().GetContext(usid));
        }
    }
}
