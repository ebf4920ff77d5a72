/*
 * Declares the session manager contract and a provider that hands one out. Create assembles a
 * manager from injected providers, a logger and three caller-supplied dictionaries. Sessions are
 * obtained either with explicit credentials or with a login alone. Name lookups translate in both
 * directions between two user name forms and from an integer id.
 */
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface IAdapletSessionManager
    {
        /// <summary>
        /// Create returns a new manager rather than filling in this one, so the three dictionaries
        /// and every provider are passed in by the caller.
        /// </summary>
        IAdapletSessionManager Create(IUsersProvider UsersProvider,
            ISmRuntimeProvider RuntimeProvider,
            IUserSessionProvider UserSessionProvider,
            IDateTimeProvider DateTimeProvider,
            Dictionary<string, int> UserIds,
            Dictionary<int, string> UserIdsReverse,
            Dictionary<IUserSessionIdentifier, string> UserSessionIds,
            IThreadIDProvider threadIdProvider,
            IUserMappingReaderProvider UserMappingProvider,
            IReaderWriterLockProvider ReaderWriterLockProvider,
            JalvoVan.Std.Foundation.Logger.ILogger logger,
            IConfigurationProvider configurationProvider,
            IDataSourceConfigurationHelperProvider dataSourceConfigurationHelperProvider);
        
        ISmSession GetSmSession(string SuperUserLogin, string SuperUserPassword);
        ISmSession GetSmSession(string UserLogin);
        void CloseSmSession();
        /// <summary>
        /// Both credential values come back through out parameters rather than a return value.
        /// </summary>
        void GetSuperUserLogin(out string SuperUserLogin, out string SuperUserPassword);

        string GetMappedUserName(string smUserName);
        string GetSmUserName(string mappedUserName);
        string GetSmUserName(int userId);
    }

    public interface IAdapletSessionManagerProvider
    {
        IAdapletSessionManager GetSessionManager();
    }
}
