using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using JalvoVan.Std.DataSource.Helpers;
using JalvoVan.Std.SessionManagement.Connection.Providers;
using JalvoVan.Std.SessionManagement.Authentication.Data;
using JalvoVan.Std.SessionManagement.Service.Client;
using JalvoVan.Std.DataSource.Exceptions;
using JalvoVan.Std.SessionManagement.Authentication.Modules;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SessionManagement.Authentication;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.SystemConfiguration.Service.Client;


namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    /// <summary>
    /// Process-wide broker reached through Instance. It holds the super user credentials, a two-way
    /// map between JalvoVan logins and user ids, and one session id for each pair of thread and
    /// user id.
    /// </summary>
    public sealed class AdapletSessionManager : IAdapletSessionManager {
        private IReaderWriterLockWrapper m_sessionIdsLock;
        private Dictionary<string, int> m_userIDs;
        private Dictionary<int, string> m_userIDsReverse;
        private Dictionary<IUserSessionIdentifier, string> m_userSessionIDs;
        private string m_superUserLogin;
        private string m_superUserPassword;
        private string m_authenticationDb;
        private DateTime m_lastRefreshDate;
        private string m_smDbReplicationId;
        private IUserMappingReader m_userMapping;
        private static ILogger m_logger;
        private static JalvoVan.Std.Foundation.Logger.Context m_loggerContext;
        private IUsersProvider m_usersProvider;
        private ISmRuntimeProvider m_smRuntimeProvider;
        private IUserSessionProvider m_userSessionProvider;
        private IDateTimeProvider m_dateTimeProvider;
        private IThreadIDProvider m_threadIdProvider;
        private IUserMappingReaderProvider m_userMappingProvider;
        private IConfigurationProvider m_configurationProvider;
        private IDataSourceConfigurationHelperProvider m_dataSourceConfigurationHelperProvider;

        /// <summary>
        /// Builds the production providers. The logger and its context are static, so every
        /// instance, including those from Create, logs through whichever logger was assigned last.
        /// </summary>
        private AdapletSessionManager() {
            this.m_usersProvider = new UsersProvider();
            this.m_smRuntimeProvider = new SmRuntimeProvider();
            this.m_userSessionProvider = new UserSessionProvider();
            this.m_dateTimeProvider = new DateTimeProvider();
            this.m_userIDs = new Dictionary<string, int>();
            this.m_userIDsReverse = new Dictionary<int, string>();
            this.m_userSessionIDs = new Dictionary<IUserSessionIdentifier, string>();
            m_logger = new LoggerWrapper();
            m_loggerContext = new JalvoVan.Std.Foundation.Logger.Context("AdapletSessionManager");
            this.m_threadIdProvider = new ThreadIDProvider();
            this.m_userMappingProvider = new UserMappingReaderProvider();
            this.m_configurationProvider = new ConfigurationProvider();
            this.m_dataSourceConfigurationHelperProvider = new DataSourceConfigurationHelperProvider();
            IReaderWriterLockProvider readerWriterLockProvider = new ReaderWriterLockProvider();
            m_sessionIdsLock = readerWriterLockProvider.GetReaderWriterLock();
        }

        // Singleton created by the instance property
        private static volatile AdapletSessionManager m_instance = null;
        private static object m_initializationLock = new object();

        /// <summary>
        /// Double-checked creation. The outer test skips the lock once the instance exists. The
        /// inner test stops two threads that both saw null from each building one.
        /// </summary>
        public static IAdapletSessionManager Instance {
            get {
                if (m_instance == null) {
                    lock (m_initializationLock) {
                        if (m_instance == null) {
                            m_instance = new AdapletSessionManager();
                        }
                    }
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Create is a factory method designed to allow unit testing.
        /// </summary>
        /// <returns>An instance of AdapletSessionManager with the providers
        /// sent by the tester.</returns>
        public IAdapletSessionManager Create(IUsersProvider UsersProvider, ISmRuntimeProvider RuntimeProvider,
            IUserSessionProvider UserSessionProvider, IDateTimeProvider DateTimeProvider,
            Dictionary<string, int> UserIds, Dictionary<int, string> UserIdsReverse, Dictionary<IUserSessionIdentifier, string> UserSessionIds,
            IThreadIDProvider threadIdProvider,
            IUserMappingReaderProvider UserMappingProvider, IReaderWriterLockProvider ReaderWriterLockProvider, ILogger logger,
            IConfigurationProvider configurationProvider, IDataSourceConfigurationHelperProvider dataSourceConfigurationHelperProvider) {
            // The private constructor runs first, so production providers are built and then
            // replaced field by field. The password, authentication database and replication id
            // keep their null defaults.
            AdapletSessionManager manager = new AdapletSessionManager();

            manager.m_usersProvider = UsersProvider;
            manager.m_smRuntimeProvider = RuntimeProvider;
            manager.m_userSessionProvider = UserSessionProvider;
            manager.m_dateTimeProvider = DateTimeProvider;
            manager.m_userIDs = UserIds;
            manager.m_userIDsReverse = UserIdsReverse;
            manager.m_userSessionIDs = UserSessionIds;
            manager.m_superUserLogin = null;
            m_logger = logger;
            manager.m_threadIdProvider = threadIdProvider;
            manager.m_userMappingProvider = UserMappingProvider;
            manager.m_configurationProvider = configurationProvider;
            manager.m_dataSourceConfigurationHelperProvider = dataSourceConfigurationHelperProvider;
            manager.m_sessionIdsLock = ReaderWriterLockProvider.GetReaderWriterLock();
            return manager;
        }

        /// <summary>
        /// Must run before the per-user overload. It stores the credentials that later sessions are
        /// opened with, loads the user list and stamps the refresh date. The credentials are stored
        /// only after the connection and the user list load succeed.
        /// </summary>
        public ISmSession GetSmSession(string SuperUserLogin, string SuperUserPassword) {
            m_logger.Log(LogTypes.Information, "Attempting Super User Login. User: {0}",
                m_loggerContext, new object[] { SuperUserLogin });

            ISmSession session = ConnectToJalvoVan(SuperUserLogin, SuperUserPassword);
            if (session == null) {
                throw new ApplicationException("Unable to connect to JalvoVan");
            }
            m_logger.Log(LogTypes.Information, "Super User Login Successful", m_loggerContext);
            ReadUsersList(session, m_userIDs, m_userIDsReverse);

            m_superUserLogin = SuperUserLogin;
            m_superUserPassword = SuperUserPassword;

            // Only the date is kept, so the per-user overload refreshes the user list at most once
            // per calendar day.
            m_lastRefreshDate = m_dateTimeProvider.Today;

            return session;
        }

        /// <summary>
        /// This method returns a session for the specified user
        /// If there isn't one currently, a new session is created
        /// </summary>
        /// <param name="UserLogin">login name of the user to find/create a session</param>
        /// <returns>ISmSession</returns>
        public ISmSession GetSmSession(string UserLogin) {
            // A name absent from the mapping comes back unchanged.
            string smUserName = GetSmUserName(UserLogin);
            // we already connected in the past, now we're going to try and find a session object that matches the specific user
            if (!m_userIDs.ContainsKey(smUserName) && m_dateTimeProvider.Today > m_lastRefreshDate) {
                m_logger.Log(LogTypes.Information, "User {0} unidentified. Refreshing user data... ", m_loggerContext, new object[] { smUserName });
                RefreshUserData();
                m_lastRefreshDate = m_dateTimeProvider.Today;
            }

            if (!m_userIDs.ContainsKey(smUserName)) {
                m_logger.Log(LogTypes.Error, "User {0} (translated from {1}) is unidentified. Login failed ", m_loggerContext, new object[] { smUserName, UserLogin });
                throw new ApplicationException(string.Format("Login To JalvoVan failed. User {0} not recognized", smUserName));
            }

            //now we have the user id and no need for Mapped vs Unmapped anything

            // Determine whether there's a session connection for this user in this hashtable already
            bool SessionExistsForThread = false;
            string USID = string.Empty;

            // The key is the pair of user id and thread id. The same user on two threads gets two
            // sessions, and one thread can hold entries for several users.
            UserSessionIdentifier userSessionIdentifier = new UserSessionIdentifier();
            userSessionIdentifier.UserId = m_userIDs[smUserName];
            userSessionIdentifier.ThreadId = m_threadIdProvider.GetThreadId();

            // Only the lookup runs under the reader lock; the work on the session below runs
            // without it.
            m_sessionIdsLock.AcquireReaderLock(Timeout.Infinite);
            try {
                SessionExistsForThread = m_userSessionIDs.ContainsKey(userSessionIdentifier);
                if (SessionExistsForThread) {
                    USID = m_userSessionIDs[userSessionIdentifier];
                }
            } finally {
                m_sessionIdsLock.ReleaseReaderLock();
            }

            // ok now if we've got the session id, then we use it to find the already-open session and change to that user, otherwise we create a new session and
            // use if to change to the specified user.
            if (SessionExistsForThread) {
                IJalvoVanRuntime jalvovanRuntime = m_smRuntimeProvider.GetJalvoVanRuntime();
                IJalvoVanContext context = jalvovanRuntime.GetContext(USID);

                if (context != null) {
                    // A context with no default system is bound to the configured JalvoVan
                    // database again before its session is read.
                    if (context.DefaultSystemId == null) {
                        context.GetSmSessionByReplicationId(m_smDbReplicationId, "SmartWEB Client", "Robin");
                    }
                    // The session is switched only when its current login differs from the
                    // requested user.
                    if (context.SmSession != null && context.SmSession.UserMetaInfo.UserLogin != smUserName) {
                        m_userSessionProvider.ChangeSessionUserId(context.SmSession, userSessionIdentifier.UserId);
                    }
                    return context.SmSession;
                } else {
                    // The session apparently closed so just create a new one, remove this one from the hashtable
                    m_sessionIdsLock.AcquireWriterLock(Timeout.Infinite);
                    try {
                        m_userSessionIDs.Remove(userSessionIdentifier);
                    } finally {
                        m_sessionIdsLock.ReleaseWriterLock();
                    }
                }
            }

            // Every new session is opened as the super user and then switched. The super user
            // credentials must already be set by the two-argument overload.
            ISmSession session = ConnectToJalvoVan(m_superUserLogin, m_superUserPassword);
            if (session == null) {
                m_logger.Log(LogTypes.Error, "Session is null. User {0} (translated from {1}) ", m_loggerContext, new object[] { smUserName, UserLogin });
                throw new ApplicationException("Unable to connect to JalvoVan");
            }

            m_userSessionProvider.ChangeSessionUserId(session, userSessionIdentifier.UserId);

            // The check avoids reading the session's user info when information logging is off.
            if (m_logger.IsLoggingEnabled(LogTypes.Information)) {
                m_logger.Log(LogTypes.Information, "Session opened and changed to user {0} ", m_loggerContext, new object[] { session.UserMetaInfo.UserLogin });
            }

            // The entry is added only after the switch succeeded, so a failed switch leaves no id
            // behind.
            m_sessionIdsLock.AcquireWriterLock(Timeout.Infinite);
            try {
                m_userSessionIDs.Add(userSessionIdentifier, session.USID);
            } finally {
                m_sessionIdsLock.ReleaseWriterLock();
            }

            return session;
        }

        /// <summary>
        /// Closes one session of the calling thread. When the thread holds entries for several
        /// users, each call closes only the first one found. With no entry for the thread, nothing
        /// happens.
        /// </summary>
        public void CloseSmSession() {
            int ThreadId = m_threadIdProvider.GetThreadId();
            IUserSessionIdentifier UsidToRemove = null;
            m_sessionIdsLock.AcquireReaderLock(Timeout.Infinite);
            try {
                foreach (KeyValuePair<IUserSessionIdentifier, string> pair in m_userSessionIDs) {
                    if (pair.Key.ThreadId == ThreadId) {
                        IJalvoVanRuntime jalvovanRuntime = m_smRuntimeProvider.GetJalvoVanRuntime();
                        jalvovanRuntime.CloseUserSession(pair.Value);
                        UsidToRemove = pair.Key;
                        break;
                    }
                }
            } finally {
                m_sessionIdsLock.ReleaseReaderLock();
            }
            if (UsidToRemove != null) {
                // Removal needs the writer lock, since the dictionary was being enumerated under
                // the reader lock above.
                m_sessionIdsLock.AcquireWriterLock(Timeout.Infinite);
                try {
                    m_userSessionIDs.Remove(UsidToRemove);
                } finally {
                    m_sessionIdsLock.ReleaseWriterLock();
                }
            }
        }

        #region helper methods

        /// <summary>
        /// Maps a JalvoVan name to the outside name and falls back to the input. The mapping reader
        /// is created on first use and reused until RefreshUserData clears it.
        /// </summary>
        public string GetMappedUserName(string smUserName) {
            if (m_userMapping == null) {
                string filePath = GetUserMappingFilePath();
                m_userMapping = m_userMappingProvider.GetUserMappingReader(filePath);
            }

            string mappedUserName = string.Empty;
            try {
                mappedUserName = m_userMapping.GetMappedUserName(smUserName);
            } catch (FileNotFoundException) {
                if (!string.IsNullOrEmpty(m_userMapping.FilePath)) {
                    throw;
                }
            }

            // An empty result means no mapping, so the name maps to itself.
            if (mappedUserName.Length == 0) {
                mappedUserName = smUserName;
            }

            return mappedUserName;
        }

        /// <summary>
        /// Gets the JalvoVanUser name for the mapped user
        /// </summary>
        /// <param name="mappedUserName">User name in SystemConfiguration file</param>
        /// <returns>JalvoVan user name</returns>
        public string GetSmUserName(string mappedUserName) {
            // Same lazy reader, missing-file rule and fallback to the input as GetMappedUserName.
            if (m_userMapping == null) {
                string filePath = GetUserMappingFilePath();
                m_userMapping = m_userMappingProvider.GetUserMappingReader(filePath);
            }

            string smUserName = string.Empty;
            try {
                smUserName = m_userMapping.GetSmUserName(mappedUserName);
            } catch (FileNotFoundException) {
                if (!string.IsNullOrEmpty(m_userMapping.FilePath)) {
                    throw;
                }
            }

            if (smUserName.Length == 0) {
                smUserName = mappedUserName;
            }

            return smUserName;
        }

        /// <summary>
        /// Uses the reverse map filled from the user list. An unknown id returns an empty string
        /// instead of throwing.
        /// </summary>
        public string GetSmUserName(int userId) {
            if (m_userIDsReverse != null) {
                if (m_userIDsReverse.ContainsKey(userId)) {
                    return m_userIDsReverse[userId];
                }
            }
            return string.Empty;
        }


        public void GetSuperUserLogin(out string SuperUserLogin, out string SuperUserPassword) {
            // Configuration is read only while no login is cached. A login set here or by the
            // two-argument GetSmSession is returned as is. A missing login throws; a missing
            // password becomes an empty string.
            if (string.IsNullOrEmpty(m_superUserLogin)) {
                object userLogin = null;
                object userPassword = null;
                IConfiguration configuration = m_configurationProvider.CreateConfiguration();
                if (configuration != null) {
                    userLogin = configuration[Constants.MatrixIntegrationConfigurationSetName, Constants.SuperUserLoginKeyName];
                    userPassword = configuration[Constants.MatrixIntegrationConfigurationSetName, Constants.SuperUserPasswordKeyName];
                }

                if (userLogin == null) {
                    string message = "Connection to Adaplet failed. Couldn't find user details, needed for connection, in system configuration";

                    m_logger.Log(LogTypes.Error, message, m_loggerContext, new object[] { m_smDbReplicationId });
                    throw new ApplicationException(message);
                }

                m_superUserLogin = userLogin.ToString();

                if (userPassword == null) {
                    m_superUserPassword = string.Empty;
                }
                else {
                    m_superUserPassword = userPassword.ToString();
                }
            }

            SuperUserLogin = m_superUserLogin;
            SuperUserPassword = m_superUserPassword;
        }

        #endregion

        /// <summary>
        /// Connects to jalvovan and returns the ISmSession object
        /// </summary>
        private ISmSession ConnectToJalvoVan(string SuperUserLogin, string SuperUserPassword) {
            //// we now need two references to the authentication db and what we want. This is not a pretty solution but can't help it at the moment

            ISmSession session = null;
            // Both database ids are read once and then cached, but the helper is still built on
            // every call.
            IDataSourceConfigurationHelperWrapper dbHelper = m_dataSourceConfigurationHelperProvider.CreateDataSourceConfigurationHelper(m_configurationProvider.CreateConfiguration());
            if (string.IsNullOrEmpty(m_authenticationDb)) {
                m_authenticationDb = GetAuthorizationDB(dbHelper);
            }
            if (string.IsNullOrEmpty(m_smDbReplicationId)) {
                m_smDbReplicationId = GetJalvoVanDB(dbHelper);
            }

            //create a session and activate (similar to operating JalvoVan UI)
            IJalvoVanRuntime jalvovanRuntime = m_smRuntimeProvider.GetJalvoVanRuntime();
            AuthenticationHelper authenticationHelper = new AuthenticationHelper();
            IAuthenticationData authenticationData = authenticationHelper.CreateJalvoVanAuthenticationData(m_authenticationDb, SuperUserLogin, SuperUserPassword);
            // The session is authenticated against the authentication database. Its id then finds
            // the context that opens the session on the JalvoVan database. The result is null when
            // the runtime has no context for that id.
            string USID = m_userSessionProvider.CreateUserSessionWithExpiration("jalvovan", authenticationData);
            IJalvoVanContext context = jalvovanRuntime.GetContext(USID);
            if (context != null) {
                session = context.GetSmSessionByReplicationId(m_smDbReplicationId, "SmartWEB Client", "Robin");
            }

            return session;
        }


        /// <summary>
        /// A null session or provider leaves the given maps unchanged. For a duplicate login or id,
        /// the first value seen is kept.
        /// </summary>
        private void ReadUsersList(ISmSession session, Dictionary<string, int> userIDs, Dictionary<int, string> userIDsReverse) {
            if ((session != null) && (m_usersProvider != null)) {
                ISmUsers users = m_usersProvider.GetUsersList(session);
                for (int i = 0; i < users.Count; i++) {
                    ISmUser user = users[i];
                    if (!userIDs.ContainsKey(user.LogIn)) {
                        userIDs.Add(user.LogIn, user.Id);
                    }
                    if (!userIDsReverse.ContainsKey(user.Id)) {
                        userIDsReverse.Add(user.Id, user.LogIn);
                    }
                }
            }
        }

        private void RefreshUserData() {
            // Cleared so that the next name lookup rereads the mapping file.
            m_userMapping = null;

            ISmSession session = ConnectToJalvoVan(m_superUserLogin, m_superUserPassword);

            // The maps are replaced rather than merged, so users missing from the fetched list
            // drop out of both. If the connection returned null, the maps end up empty. The new
            // maps are filled first and published afterwards, so readers never see a partial map.
            Dictionary<string, int> userIDs = new Dictionary<string, int>();
            Dictionary<int, string> userIDsReverse = new Dictionary<int, string>();

            ReadUsersList(session, userIDs, userIDsReverse);

            Thread.MemoryBarrier();
            m_userIDs = userIDs;
            m_userIDsReverse = userIDsReverse;
        }

        /// <summary>
        /// The default data source serves as the authentication database; a null id throws.
        /// </summary>
        private string GetAuthorizationDB(IDataSourceConfigurationHelperWrapper dbHelper) {
            string AuthorizationDB = dbHelper.GetDefaultDataSourceReplicationId();
            if (AuthorizationDB == null) {
                throw new ApplicationException("Unable to obtain authorization DB replication Id. Initial Login failed.");
            }

            m_logger.Log(LogTypes.Information, "Authentication DB rep Id: {0}", m_loggerContext, new object[] { AuthorizationDB });

            return AuthorizationDB;
        }

        private string GetJalvoVanDB(IDataSourceConfigurationHelperWrapper dbHelper) {
            string JalvoVanDB = GetSmDbFromSystemConfiguration();
            // A missing or empty replication id throws.
            if (JalvoVanDB.Length == 0) {
                m_logger.Log(LogTypes.Error, "Couldn't read Jalvovan DB Id from system configuration", m_loggerContext);
                throw new ApplicationException("No Jalvovan database defined.");
            }

            return JalvoVanDB;
        }

        private string GetSmDbFromSystemConfiguration() {
            string JalvoVanDb;
            object replicationID = null;
            IConfiguration configuration = m_configurationProvider.CreateConfiguration();
            if (configuration != null) {
                replicationID = configuration[Constants.MatrixIntegrationConfigurationSetName, Constants.ReplicationIdKeyName];
            }
            if (replicationID == null) {
                JalvoVanDb = string.Empty;
                m_logger.Log(LogTypes.Information, "System Configuration doesn't define JalvoVan DB rep Id", m_loggerContext);
            }
            else {
                JalvoVanDb = replicationID.ToString();
                m_logger.Log(LogTypes.Information, "JalvoVan DB rep Id: {0}", m_loggerContext, new object[] { JalvoVanDb });
            }
            return JalvoVanDb;
        }
        /// <summary>
        /// A missing setting yields an empty path. The name lookups then tolerate the resulting
        /// FileNotFoundException.
        /// </summary>
        private string GetUserMappingFilePath() {
            string filePath = string.Empty;

            object mappingPath = null;
            IConfiguration configuration = m_configurationProvider.CreateConfiguration();
            if (configuration != null) {
                mappingPath = configuration[Constants.MatrixIntegrationConfigurationSetName, Constants.UserMappingFilePath];
            }
            if (mappingPath != null) {
                filePath = mappingPath.ToString();
                m_logger.Log(LogTypes.Information, "User Mapping File is located at {0}", m_loggerContext, new object[] { filePath });
            }
            else {
                m_logger.Log(LogTypes.Information, "System Configuration doesn't define user mapping file location", m_loggerContext);
            }

            return filePath;
        }

    }
}
