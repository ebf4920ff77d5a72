/*
 * Opens a session for ClassObjectIdProvider: initializes it against the shared engine, logs in
 * with a fixed account, then connects to the database whose replica identifier matches.
 */
namespace JalvoVan.Std.Sequence.Service.Providers
{
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.Sequence.Service.Providers.Interfaces;

    public class SmSessionProvider : ISmSessionProvider
    {
        public ISmSession GetSession(ISmEngine smEngine, string replicaId)
        {
            ISmSession smSession = new SmSessionClass();
            smSession.Init(smEngine, "ClassObjectIdProvider", "SMTEAM32.INI");
            smSession.UserLogin("sequence.user", "PASSWORD_PLACEHOLDER");

            ISmDatabase database = smEngine.FindDatabaseByReplicaIdentifier(replicaId);

            // The caller owns the returned session and must log off and close it, as Allocate
            // does.
            smSession.OpenDatabaseConnection(database.Alias, database.Password, true);
            return smSession;
        }
    }
}
