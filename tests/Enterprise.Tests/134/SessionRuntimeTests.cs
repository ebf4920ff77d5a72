/*
 * Exercises the session runtime against the process-wide PLM engine. AddDatabase registers a
 * database with one user under a fresh replica id, and each test then authenticates against it,
 * opens or is refused a user session and checks its context. The engine and the Runtime instance
 * are shared by all tests, so each test uses its own database and restores any setting it changes.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SessionManagement.Authentication;
using JalvoVan.Std.SessionManagement.Authentication.Modules;
using JalvoVan.Std.SessionManagement.Connection.Providers;
using JalvoVan.Std.SessionManagement.Service.Client;
using Xunit;

namespace Enterprise.Tests.Part134
{
    public class SessionRuntimeTests
    {
        /// <summary>A database of the process's PLM engine with one user, as the PLM host keeps it.</summary>
        internal static string AddDatabase(string user, string password)
        {
            // A new GUID per call keeps the databases of different tests apart in the shared
            // engine's list. The returned id is the system id that the authentication data and
            // GetSmSessionByReplicationId take.
            string replica = Guid.NewGuid().ToString();
            ((SmEngineClass)JalvoVanEngine.SmEngine).DatabaseList.Add(new SmDatabaseClass
            {
                Alias = "DB" + replica, Password = "dbpw", ReplicaIdentifier = replica,
                Content = s => s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 7, Login = user, Password = password })
            });
            return replica;
        }

        [Fact]
        public void UserSessionOpensPlmSessionOfItsUserAndEndsWhenClosed()
        {
            string replica = AddDatabase("anna", "secret");
            IJalvoVanRuntime runtime = JalvoVanRuntime.GetInstance();
            IAuthenticationData data = new AuthenticationHelper().CreateJalvoVanAuthenticationData(replica, "anna", "secret");

            string usid = runtime.CreateUserSessionWithExpiration("jalvovan", data);
            IJalvoVanContext context = runtime.GetContext(usid);
            // No PLM session is open yet, so the context has no default system. Asking for a
            // session by replica id logs the user on and sets it.
            Assert.Null(context.DefaultSystemId);
            ISmSession session = context.GetSmSessionByReplicationId(replica, "SmartWEB Client", "Robin");
            Assert.True(session.UserLoggedOn);
            Assert.Equal("anna", context.SmSession.UserMetaInfo.UserLogin);
            Assert.Equal(replica, context.DefaultSystemId);
            Assert.Same(context, runtime.GetContext(usid));

            // Closing the user session also logs off its PLM session and drops the context, so
            // later lookups and validity checks for this usid fail.
            runtime.CloseUserSession(usid);
            Assert.False(session.UserLoggedOn);
            Assert.Null(runtime.GetContext(usid));
            Assert.False(((IRuntime)runtime).IsSessionValid(usid));
        }

        [Fact]
        public void WrongPasswordOrUnknownProtocolIsRefused()
        {
            string replica = AddDatabase("ben", "right");
            IJalvoVanRuntime runtime = JalvoVanRuntime.GetInstance();
            IAuthenticationResult result;
            // A wrong password is reported through the result, with no usid, and is not thrown. An
            // unknown protocol name is refused with an exception instead.
            runtime.CreateUserSession("jalvovan", new AuthenticationHelper().CreateJalvoVanAuthenticationData(replica, "ben", "wrong"), out result);
            Assert.False(result.Succeeded);
            Assert.Null(result.Usid);
            Assert.Throws<UnauthorizedAccessException>(() => runtime.CreateUserSession("ldap", new AuthenticationHelper().CreateJalvoVanAuthenticationData(replica, "ben", "right")));
        }

        [Fact]
        public void SessionWithExpirationEndsAfterTimeoutWithoutUse()
        {
            string replica = AddDatabase("cleo", "pw");
            IJalvoVanRuntime runtime = JalvoVanRuntime.GetInstance();
            IAuthenticationData data = new AuthenticationHelper().CreateJalvoVanAuthenticationData(replica, "cleo", "pw");
            string lasting = runtime.CreateUserSession("jalvovan", data);
            string expiring = runtime.CreateUserSessionWithExpiration("jalvovan", data);
            TimeSpan timeout = Runtime.GetInstance().SessionTimeout;
            // The timeout is changed after both sessions exist, so the test expects it to apply at
            // lookup time. After the 20 ms sleep only the session created with expiration is gone.
            Runtime.GetInstance().SessionTimeout = TimeSpan.Zero;
            try
            {
                System.Threading.Thread.Sleep(20);
                Assert.NotNull(runtime.GetContext(lasting));
                Assert.Null(runtime.GetContext(expiring));
            }
            finally
            {
                // Restored in finally because the Runtime instance outlives this test. The lasting
                // session is closed here because nothing else ends it.
                Runtime.GetInstance().SessionTimeout = timeout;
                runtime.CloseUserSession(lasting);
            }
        }
    }
}
