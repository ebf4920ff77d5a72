// The PLM database the sequence service allocates class object ids from when run on the PLM client stand-in (the
// real client keeps it on its database server): PlmDatabase.INI beside the program names it, the user the class
// object id provider logs in as and its Data file, PlmDatabase.xml, which keeps the last object id handed out.
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Sequence.Service.Host
{
    public static class PlmDatabase
    {
        /// <summary>Defines the databases of the INI file (beside the program unless a full path) for every engine the providers create in this process.</summary>
        public static void Define(string iniFile)
        {
            SmEngineClass engine = new SmEngineClass();
            engine.Init(iniFile);
            lock (SmEngineClass.HostDatabases)
                SmEngineClass.HostDatabases.AddRange(engine.DatabaseList);
        }
    }
}
