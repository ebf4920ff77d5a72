// The PLM database the sequence service allocates class object ids from when run on the PLM client stand-in (the
// real client keeps it on its database server): the user the class object id provider logs in as, and the session
// utility that hands out the database's object ids.
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace JalvoVan.Std.Sequence.Service.Host
{
    public static class PlmDatabase
    {
        public const string Alias = "PLM";
        public const string ReplicaIdentifier = "1";

        /// <summary>Defines the database for every engine the providers create in this process.</summary>
        public static void Define()
        {
            lock (SmEngineClass.HostDatabases)
                SmEngineClass.HostDatabases.Add(new SmDatabaseClass { Alias = Alias, Name = "PLM", Password = "", ReplicaIdentifier = ReplicaIdentifier, Content = Fill });
        }

        static void Fill(SmSessionClass session)
        {
            session.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "sequence.user", Password = "PASSWORD_PLACEHOLDER" });
            SmSessionUtilClass util = new SmSessionUtilClass();
            util.Init(session);
            session.Services["SmUtil.SmSessionUtil"] = util;
        }
    }
}
