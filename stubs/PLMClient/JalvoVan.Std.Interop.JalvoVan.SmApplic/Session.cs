// Stand-in for the PLM client (SmApplic COM server): engine, database, configuration and session.
// Nothing is preset: the host (an example program or a test, or the INI file and its data file) defines databases,
// configuration values, classes, users and services, and the parts then work on what it put in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

// The services of the PLM client (other stand-in assemblies) work on the session's store directly.
[assembly: InternalsVisibleTo("JalvoVan.Std.Interop.JalvoVan.SmUtil")]
[assembly: InternalsVisibleTo("JalvoVan.Std.Interop.JalvoVan.SmartFlow")]

namespace JalvoVan.Std.Interop.JalvoVan.SmApplic
{
    public interface ISmDatabase
    {
        string Name { get; }
        string Alias { get; }
        string Password { get; }
        string Identifier { get; }
        string ReplicaIdentifier { get; }
        DateTime ModificationDate { get; }
        int DatabaseType { get; }
    }

    [ComImport, Guid("A0F2D6C0-3B77-11D2-BD22-00104B27975F"), CoClass(typeof(SmDatabaseClass))]
    public interface SmDatabase : ISmDatabase { }

    public class SmDatabaseClass : SmDatabase
    {
        public string Name { get; set; }
        public string Alias { get; set; }
        public string Password { get; set; }
        public string Identifier { get; set; }
        public string ReplicaIdentifier { get; set; }
        public DateTime ModificationDate { get; set; }
        public int DatabaseType { get; set; }
        /// <summary>What the host keeps in this database (users, classes, services), put into every session that opens it; its objects go into Objects once.</summary>
        public Action<SmSessionClass> Content;
        /// <summary>The database's objects and object id counter, which all the sessions that open it work on (made by the first).</summary>
        internal SmObjectStoreClass.Contents Objects;
        /// <summary>The last object id the database handed out (GetNextObjectId), for all the sessions that open it.</summary>
        public int LastObjectId;
        /// <summary>The Data file that keeps LastObjectId across runs (its root's attribute of that name), or null.</summary>
        public string CounterFile;
        /// <summary>The database's Data file, for the other parts of the client stand-in that read theirs from it (SmartFlow's processes).</summary>
        public System.Xml.Linq.XElement Data;
        /// <summary>The database's vaults (Data file): the vault type's name (VT_WIP, VT_OS), the vault object's class and id, and the folder of its files.</summary>
        public readonly List<Tuple<string, short, int, string>> Vaults = new List<Tuple<string, short, int, string>>();
    }

    [Guid("A0F2D6C1-3B77-11D2-BD22-00104B27975F")]
    public interface ISmEngine
    {
        string ConfigurationName { get; }
        bool ServerMode { get; set; }
        bool UseMultiLanguage { get; set; }
        bool DemoMode { get; }
        int DatabasesCount { get; }
        SmIndex<int, SmDatabase> Databases { get; }
        void Init(string configurationName);
        void Terminate();
        void AuthorizeAccess(string password);
        ISmDatabase get_Databases(int index);
        ISmDatabase FindDatabaseByReplicaIdentifier(string replicaIdentifier);
        ISmSession CreateSession(string applicationName, string configurationName);
        object CreateObject(string progId, string serverName);
    }

    public interface ISmRawEngine
    {
        string ApplicationName { get; set; }
        bool LicenseAlocated { get; }
        void LicenseServerLogin();
        void LicenseServerLogout();
    }

    [ComImport, Guid("A0F2D6C1-3B77-11D2-BD22-00104B27975F"), CoClass(typeof(SmEngineClass))]
    public interface SmEngine : ISmEngine { }

    [ComImport, Guid("A0F2D6C2-3B77-11D2-BD22-00104B27975F"), CoClass(typeof(SmFreeThreadedEngineClass))]
    public interface SmFreeThreadedEngine : ISmEngine { }

    /// <summary>
    /// The engine holds the databases the host defines. No licence server stands behind it:
    /// LicenseServerLogin never allocates a licence.
    /// </summary>
    public class SmEngineClass : SmEngine, SmFreeThreadedEngine, ISmRawEngine
    {
        public readonly List<SmDatabaseClass> DatabaseList = new List<SmDatabaseClass>();
        public string ConfigurationName { get; set; }
        public string ApplicationName { get; set; }
        public bool ServerMode { get; set; }
        public bool UseMultiLanguage { get; set; }
        public bool DemoMode { get; set; }
        public bool Initialized { get; private set; }
        public bool LicenseAlocated { get; private set; }
        /// <summary>
        /// What the host running in this process defined, for the engines and sessions that programs create themselves:
        /// its databases (taken in place of INI entries of the same alias, or alone when there is no INI file) and what
        /// every session gets when bound to an engine (services, users, configuration).
        /// </summary>
        public static readonly List<SmDatabaseClass> HostDatabases = new List<SmDatabaseClass>();
        public static Action<SmSessionClass> HostSession;

        /// <summary>
        /// Loads the databases the host configured in the configuration's INI file (beside the application, unless the
        /// name is a full path): one section "[Database ALIAS]" a database, with Name, Password, Identifier and
        /// ReplicaIdentifier values, a "User=LOGIN,PASSWORD" line for each of its users and an optional "Data=FILE" naming its
        /// data model and objects (a database the host defined under that alias is taken and given them). No file:
        /// the host's databases.
        /// </summary>
        public void Init(string configurationName)
        {
            ConfigurationName = configurationName;
            Initialized = true;
            string file = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configurationName);
            lock (HostDatabases)
                if (!System.IO.File.Exists(file)) { DatabaseList.AddRange(HostDatabases); return; }
            SmDatabaseClass db = null;
            foreach (string raw in System.IO.File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                {
                    string section = line.Trim('[', ']');
                    string alias = section.StartsWith("Database ", StringComparison.OrdinalIgnoreCase) ? section.Substring(9).Trim() : null;
                    db = alias == null ? null : HostDatabase(alias) ?? new SmDatabaseClass { Alias = alias, Name = alias };
                    if (db != null) DatabaseList.Add(db);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (db == null || eq < 0) continue;
                string value = line.Substring(eq + 1).Trim();
                switch (line.Substring(0, eq).Trim().ToUpperInvariant())
                {
                    case "NAME": db.Name = value; break;
                    case "PASSWORD": db.Password = value; break;
                    case "IDENTIFIER": db.Identifier = value; break;
                    case "REPLICAIDENTIFIER": db.ReplicaIdentifier = value; break;
                    case "USER": AddUser(db, value.Split(new[] { ',' }, 2)); break;
                    case "DATA": AddData(db, System.IO.Path.Combine(System.IO.Path.GetDirectoryName(file), value)); break;
                }
            }
        }
        /// <summary>"User=LOGIN,PASSWORD" in a database's section: a user of that database, given to every session that opens it.</summary>
        static void AddUser(SmDatabaseClass db, string[] user)
        {
            Action<SmSessionClass> content = db.Content;
            db.Content = s =>
            {
                if (content != null) content(s);
                if (!s.UserMetaInfoObject.Users.Exists(u => string.Equals(u.Login, user[0], StringComparison.OrdinalIgnoreCase)))
                    s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = s.UserMetaInfoObject.Users.Count + 1, Login = user[0], Password = user.Length > 1 ? user[1] : "" });
            };
        }
        /// <summary>
        /// "Data=FILE" in a database's section: the XML file (beside the INI) of the database's data model and objects, given
        /// to every session that opens it: &lt;Database&gt; holding &lt;Mechanism Id Name/&gt;, &lt;Operation Id Name [Classes="ID,..."]/&gt;, &lt;Class Id Name Table [Super] [From To]
        /// [Primary="ATTR,..."] [Mechanisms="NAME,..."] [FileManaged="true"] [Type=ClassTypeEnum name] [Hierarchical=link class id] [Service=id]
        /// [States="CLASS.OBJECT,..."]&gt; with &lt;Attribute Name Type Size [Refers=class id]/&gt; (Type an SmDataTypesEnum name), and
        /// &lt;Object Class Id ATTR="value" .../&gt; (a link object carries CLASS_ID1, OBJECT_ID1, CLASS_ID2, OBJECT_ID2), and
        /// &lt;Vault Type Class Id Folder/&gt;: the vault object of that type that holds the objects' files, in Folder (beside the file unless a full path),
        /// and &lt;Config Key Value/&gt;: a value of the sessions' configuration (e.g. the administrator's $Admin\... settings).
        /// </summary>
        static void AddData(SmDatabaseClass db, string file)
        {
            Action<SmSessionClass> content = db.Content;
            System.Xml.Linq.XElement data = System.Xml.Linq.XElement.Load(file);
            db.Data = data;
            if (data.Attribute("LastObjectId") != null) { db.LastObjectId = (int)data.Attribute("LastObjectId"); db.CounterFile = file; }
            foreach (System.Xml.Linq.XElement v in data.Elements("Vault"))
                db.Vaults.Add(Tuple.Create((string)v.Attribute("Type"), (short)(int)v.Attribute("Class"), (int)v.Attribute("Id"), System.IO.Path.Combine(System.IO.Path.GetDirectoryName(file), (string)v.Attribute("Folder"))));
            Func<System.Xml.Linq.XElement, string, string[]> list = (e, n) => ((string)e.Attribute(n) ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            db.Content = s =>
            {
                if (content != null) content(s);
                foreach (System.Xml.Linq.XElement v in data.Elements("Config"))
                    s.ConfigObject.Values[(string)v.Attribute("Key")] = (string)v.Attribute("Value");
                foreach (System.Xml.Linq.XElement m in data.Elements("Mechanism"))
                    s.MetaInfoObject.DefineMechanism((int)m.Attribute("Id"), (string)m.Attribute("Name"));
                foreach (System.Xml.Linq.XElement op in data.Elements("Operation"))
                    s.MetaInfoObject.DefineOperation((int)op.Attribute("Id"), (string)op.Attribute("Name")).ClassIds.AddRange(Array.ConvertAll(list(op, "Classes"), short.Parse));
                foreach (System.Xml.Linq.XElement c in data.Elements("Class"))
                {
                    SmClassClass sc = s.MetaInfoObject.DefineClass((short)(int)c.Attribute("Id"), (string)c.Attribute("Name"), (string)c.Attribute("Table"),
                        (ClassTypeEnum)Enum.Parse(typeof(ClassTypeEnum), (string)c.Attribute("Type") ?? "SM_CLASS_NORMAL"), (short)((int?)c.Attribute("Super") ?? -32767));
                    sc.DefaultHierachicalClassId = (short)((int?)c.Attribute("Hierarchical") ?? 0);
                    if (c.Attribute("Service") != null)
                    {
                        sc.Data.AddHeader("SERVICE", 2, SmDataTypesEnum.smTypeInteger);
                        sc.Data.set_ValueAsSmallInt("SERVICE", (short)(int)c.Attribute("Service"));
                    }
                    sc.FromClassId = (short)((int?)c.Attribute("From") ?? 0);
                    sc.ToClassId = (short)((int?)c.Attribute("To") ?? 0);
                    sc.PrimaryAttributeNames.AddRange(list(c, "Primary"));
                    sc.FileManaged = (bool?)c.Attribute("FileManaged") ?? false;
                    foreach (string m in list(c, "Mechanisms")) sc.Mechanisms.Add(s.MetaInfoObject.MechanismId(m));
                    foreach (System.Xml.Linq.XElement a in c.Elements("Attribute"))
                        sc.AddAttribute((string)a.Attribute("Name"), (SmDataTypesEnum)Enum.Parse(typeof(SmDataTypesEnum), (string)a.Attribute("Type")), (int)a.Attribute("Size"))
                            .ReferencedClassId = (int?)a.Attribute("Refers") ?? 0;
                }
                foreach (System.Xml.Linq.XElement o in data.Elements("Object"))
                {
                    ISmObject so = s.Store.NewObject((short)(int)o.Attribute("Class"));
                    so.ObjectId = (int)o.Attribute("Id");
                    foreach (System.Xml.Linq.XAttribute a in o.Attributes())
                        if (a.Name != "Class" && a.Name != "Id")
                        {
                            // An integer attribute of the class holds a number, as the database gives it.
                            ISmClassAttribute attribute = so.SmClass.GetAttribute(a.Name.LocalName, true);
                            so.set_Value(a.Name.LocalName, attribute != null && attribute.AttributeType == SmDataTypesEnum.SM_DATATYPE_INTEGER ? (object)int.Parse(a.Value) : a.Value);
                        }
                    so.InsertEx(null);
                }
                foreach (System.Xml.Linq.XElement c in data.Elements("Class").Where(c => c.Attribute("States") != null))
                    s.MetaInfoObject.ClassStates[(short)(int)c.Attribute("Id")] = list(c, "States")
                        .Select(state => s.ObjectStore.RetrieveObject(short.Parse(state.Split('.')[0]), int.Parse(state.Split('.')[1]))).ToList();
            };
        }
        static SmDatabaseClass HostDatabase(string alias)
        {
            lock (HostDatabases) return HostDatabases.Find(d => string.Equals(d.Alias, alias, StringComparison.OrdinalIgnoreCase));
        }
        public void Terminate() { Initialized = false; }
        public void AuthorizeAccess(string password) { }
        public int DatabasesCount { get { return DatabaseList.Count; } }
        SmIndex<int, SmDatabase> ISmEngine.Databases { get { return new SmIndex<int, SmDatabase>(i => DatabaseList[i]); } }
        public ISmDatabase get_Databases(int index) { return DatabaseList[index]; }
        public ISmDatabase FindDatabaseByReplicaIdentifier(string replicaIdentifier)
        {
            return DatabaseList.Find(d => d.ReplicaIdentifier == replicaIdentifier);
        }
        public ISmSession CreateSession(string applicationName, string configurationName)
        {
            SmSessionClass s = new SmSessionClass();
            s.Init(this, applicationName, configurationName);
            return s;
        }
        /// <summary>Creates the PLM client objects that stand in memory (record lists, records).</summary>
        public object CreateObject(string progId, string serverName)
        {
            switch (progId)
            {
                case "SmRecList.SmRecordList": return new SmRecordListClass();
                case "SmRecList.SmRecord": return new SmRecordClass();
                default: throw new COMException("Class not registered: " + progId, unchecked((int)0x80040154));
            }
        }
        public void LicenseServerLogin() { LicenseAlocated = false; }
        public void LicenseServerLogout() { LicenseAlocated = false; }
    }

    public class SmFreeThreadedEngineClass : SmEngineClass { }

    [Guid("A0F2D6C3-3B77-11D2-BD22-00104B27975F")]
    public interface ISmConfig
    {
        string HomeDirectory { get; }
        string get_Value(string key);
        string get_ExpandValue(string key, string environment);
        string ReadValueAsString(string key, string defaultValue);
        string ReadExistingValueAsString(string key);
        int ReadValueAsInteger(string key, int defaultValue);
    }

    [ComImport, Guid("A0F2D6C3-3B77-11D2-BD22-00104B27975F"), CoClass(typeof(SmConfigClass))]
    public interface SmConfig : ISmConfig { }

    /// <summary>Configuration values by key (the client's INI sections), as the host sets them.</summary>
    public interface ISmRawConfig { object SystemConfiguration { get; } }

    public class SmConfigClass : SmConfig, ISmRawConfig
    {
        public object SystemConfiguration { get; set; }
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string HomeDirectory { get; set; }
        public string get_Value(string key) { string v; return Values.TryGetValue(key, out v) ? v : string.Empty; }
        /// <summary>The value with %NAME% references replaced from the environment.</summary>
        public string get_ExpandValue(string key, string environment) { return Environment.ExpandEnvironmentVariables(get_Value(key)); }
        public string ReadValueAsString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        /// <summary>The value of a key that must be set; a missing key is an error.</summary>
        public string ReadExistingValueAsString(string key)
        {
            string v;
            if (!Values.TryGetValue(key, out v)) throw new COMException("Configuration value '" + key + "' does not exist", unchecked((int)0x80004005));
            return v;
        }
        public int ReadValueAsInteger(string key, int defaultValue)
        {
            string v; int i;
            return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
        }
    }

    public interface ISmService
    {
        void Init(SmSession Session);
        bool IsEnabled(SmSession Session, out object Reason);
        void LogIn();
        void LogOff();
        void Close();
    }

    [Guid("A0F2D6C4-3B77-11D2-BD22-00104B27975F")]
    public interface ISmSession
    {
        string USID { get; }
        string ApplicationName { get; }
        string DefaultLanguage { get; set; }
        bool UseMultiLanguage { get; set; }
        bool UserLoggedOn { get; }
        ISmEngine Engine { get; }
        ISmDatabase Database { get; }
        SmConfig Config { get; }
        ISmMetaInfo MetaInfo { get; }
        ISmUserMetaInfo UserMetaInfo { get; }
        ISmObjectStore ObjectStore { get; }
        ISmSecurity SmSecurity { get; }
        ISmOperationResults LastOperationResults { get; }
        SmDatabaseConnection DatabaseConnection { get; }
        void Init(ISmEngine engine, string applicationName, string configurationName);
        SmDatabaseConnection OpenDatabaseConnection(string alias, string password, bool exclusive);
        bool UserLogin(string user, string password);
        void UserLogoff();
        void Close();
        object GetService(string progId);
        SmStrings NewSmStrings();
        ISmVariantList NewVariantList();
    }

    public interface ISmRawSession
    {
        /// <summary>Set before the login by the session management: the user session's USID, under which the session then logs on.</summary>
        string USID { get; set; }
        ISmObjectStore ObjectStore { get; }
        SmRecordList CutAndPasteRecList { get; set; }
        object NLS_Translator { get; }
        object UserAccountManagementObject { get; }
        void ValidateUser(string usid);
        void AllocateLicenseEx(string productCode, bool demoMode);
    }

    [ComImport, Guid("A0F2D6C4-3B77-11D2-BD22-00104B27975F"), CoClass(typeof(SmSessionClass))]
    public interface SmSession : ISmSession { }

    /// <summary>What the PLM client's native side (smtdm32's METAINFO_SetUserId) calls on a session, through its COM pointer.</summary>
    [ComVisible(true), Guid("6F1D3A52-1E0B-4C7A-9B1E-5A0C2E7D4B11"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISmNativeSession
    {
        void SetUserId(int userId);
    }

    /// <summary>
    /// A session on the in-memory store. Users log in against the users the host put into
    /// UserMetaInfo; services come from the Services table, by ProgId, as the host registered them (else made from the ProgId).
    /// SQL goes to SqlHandler, which the host supplies (there is no database behind the stand-in).
    /// </summary>
    public class SmSessionClass : SmSession, ISmRawSession, ISmNativeSession
    {
        static int sessions;
        /// <summary>The logged-on sessions of the process by USID, which other sessions attach to (ValidateUser).</summary>
        static readonly Dictionary<string, SmSessionClass> loggedOn = new Dictionary<string, SmSessionClass>();
        public readonly Dictionary<string, object> Services = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public Func<string, ISmRecordList, SmRecordList> SqlHandler;
        public object NLS_Translator { get; set; }
        public object UserAccountManagementObject { get; set; }
        public SmRecordList CutAndPasteRecList { get; set; }

        public SmSessionClass()
        {
            USID = "USID" + System.Threading.Interlocked.Increment(ref sessions);
            ConfigObject = new SmConfigClass();
            MetaInfoObject = new SmMetaInfoClass();
            UserMetaInfoObject = new SmUserMetaInfoClass();
            Store = new SmObjectStoreClass(this);
            Security = new SmSecurityClass(this);
            Results = new SmOperationResultsClass();
        }

        public string USID { get; set; }
        public string ApplicationName { get; set; }
        public string DefaultLanguage { get; set; }
        public bool UseMultiLanguage { get; set; }
        public bool UserLoggedOn { get; private set; }
        public SmEngineClass EngineObject;
        public SmDatabaseClass DatabaseObject;
        public SmConfigClass ConfigObject;
        public SmMetaInfoClass MetaInfoObject;
        public SmUserMetaInfoClass UserMetaInfoObject;
        public SmObjectStoreClass Store;
        public SmSecurityClass Security;
        public SmOperationResultsClass Results;
        public ISmEngine Engine { get { return EngineObject; } }
        public ISmDatabase Database { get { return DatabaseObject; } }
        public SmConfig Config { get { return ConfigObject; } }
        public ISmMetaInfo MetaInfo { get { return MetaInfoObject; } }
        public ISmUserMetaInfo UserMetaInfo { get { return UserMetaInfoObject; } }
        public ISmObjectStore ObjectStore { get { return Store; } }
        public ISmSecurity SmSecurity { get { return Security; } }
        public ISmOperationResults LastOperationResults { get { return Results; } }
        public SmDatabaseConnection DatabaseConnection { get; private set; }

        public void Init(ISmEngine engine, string applicationName, string configurationName)
        {
            EngineObject = (SmEngineClass)engine;
            ApplicationName = applicationName;
            if (EngineObject.ConfigurationName == null) EngineObject.ConfigurationName = configurationName;
            if (SmEngineClass.HostSession != null) SmEngineClass.HostSession(this);
        }

        /// <summary>Opens the engine's database of that alias; a wrong password, or a wrong login given before, is refused.</summary>
        public SmDatabaseConnection OpenDatabaseConnection(string alias, string password, bool exclusive)
        {
            SmDatabaseClass db = EngineObject == null ? null : EngineObject.DatabaseList.Find(d => string.Equals(d.Alias, alias, StringComparison.OrdinalIgnoreCase));
            if (db == null || db.Password != password) throw new COMException("Cannot open database " + alias, unchecked((int)0x80004005));
            DatabaseObject = db;
            lock (db)
            {
                // The content's objects go into the database's store when the first session opens it; later ones work on those.
                if (db.Objects != null) Store.contents = new SmObjectStoreClass.Contents();
                if (db.Content != null) db.Content(this);
                Store.contents = db.Objects = db.Objects ?? Store.contents;
            }
            DatabaseConnection = new SmDatabaseConnectionClass(this);
            string[] login = pendingLogin;
            pendingLogin = null;
            if (login != null && !UserLogin(login[0], login[1]))
            {
                Close();
                throw new COMException("Login failed for " + login[0] + " on " + alias, unchecked((int)0x80004005));
            }
            return DatabaseConnection;
        }

        /// <summary>A user logging in before a database is open: the login is checked when it opens.</summary>
        string[] pendingLogin;

        public bool UserLogin(string user, string password)
        {
            if (DatabaseObject == null) { pendingLogin = new[] { user, password }; return true; }
            UserLoggedOn = UserMetaInfoObject.LogIn(user, password);
            if (UserLoggedOn) lock (loggedOn) loggedOn[USID] = this;
            return UserLoggedOn;
        }

        /// <summary>The native user switch: a logged-on session goes on as the user of that id (none if the database has no such user).</summary>
        void ISmNativeSession.SetUserId(int userId)
        {
            if (UserLoggedOn) UserMetaInfoObject.SetUser(userId);
        }

        public void UserLogoff()
        {
            UserLoggedOn = false;
            lock (loggedOn) { SmSessionClass s; if (loggedOn.TryGetValue(USID, out s) && s == this) loggedOn.Remove(USID); }
        }
        public void Close() { UserLogoff(); DatabaseConnection = null; DatabaseObject = null; }

        /// <summary>
        /// The service the host registered under that ProgId; else, as the client creates a service from its ProgId, the
        /// stand-in's class for "Lib.Name" (JalvoVan.Std.Interop.JalvoVan.Lib.NameClass, made for this session when it
        /// takes one), kept registered. None for a ProgId with no such class.
        /// </summary>
        public object GetService(string progId)
        {
            object s;
            if (Services.TryGetValue(progId, out s)) return s;
            string[] name = progId.Split('.');
            Type type = name.Length != 2 ? null : Type.GetType("JalvoVan.Std.Interop.JalvoVan." + progId + "Class, JalvoVan.Std.Interop.JalvoVan." + name[0], false, true);
            if (type == null) return null;
            return Services[progId] = type.GetConstructor(new[] { typeof(SmSession) }) != null ? Activator.CreateInstance(type, this) : Activator.CreateInstance(type);
        }
        public SmStrings NewSmStrings() { return new SmStringsClass(); }
        public ISmVariantList NewVariantList() { return new SmVariantListClass(); }

        /// <summary>
        /// Takes this session over to the user logged on under that USID on the same database: it then works as that
        /// user on that session's data (classes, users, objects, configuration, services, SQL).
        /// </summary>
        public void ValidateUser(string usid)
        {
            if (usid == USID && UserLoggedOn) return;
            SmSessionClass s;
            lock (loggedOn) loggedOn.TryGetValue(usid ?? string.Empty, out s);
            if (s == null || !s.UserLoggedOn || DatabaseObject == null || s.DatabaseObject == null
                || !string.Equals(s.DatabaseObject.Alias, DatabaseObject.Alias, StringComparison.OrdinalIgnoreCase))
                throw new COMException("Invalid session " + usid, unchecked((int)0x80004005));
            USID = usid;
            ConfigObject = s.ConfigObject;
            MetaInfoObject = s.MetaInfoObject;
            UserMetaInfoObject = s.UserMetaInfoObject;
            Store = s.Store;
            Security = s.Security;
            SqlHandler = s.SqlHandler;
            foreach (KeyValuePair<string, object> service in s.Services) Services[service.Key] = service.Value;
            UserLoggedOn = true;
        }

        /// <summary>No licence server stands behind the stand-in: allocation is always refused.</summary>
        public void AllocateLicenseEx(string productCode, bool demoMode)
        {
            throw new COMException("No licence available for " + productCode, unchecked((int)0x80004005));
        }
    }

    [Guid("A0F2D6C5-3B77-11D2-BD22-00104B27975F")]
    public interface ISmDatabaseConnection
    {
        ISmDatabase Database { get; }
        bool InTransaction { get; }
        bool Connected { get; }
        void ExecSQL(string statement);
        void InsertIntoTableEx(string tableName, SmRecordList records, int index);
        void TransactionBegin(bool exclusive);
        void TransactionCommit();
        void TransactionRollBack();
        void CloseDatabaseConnection();
    }

    [ComImport, Guid("A0F2D6C5-3B77-11D2-BD22-00104B27975F"), CoClass(typeof(SmDatabaseConnectionClass))]
    public interface SmDatabaseConnection : ISmDatabaseConnection { }

    /// <summary>The session's connection: statements go to the session's SqlHandler.</summary>
    public class SmDatabaseConnectionClass : SmDatabaseConnection
    {
        readonly SmSessionClass session;
        public SmDatabaseConnectionClass() { }
        internal SmDatabaseConnectionClass(SmSessionClass session) { this.session = session; }
        public ISmDatabase Database { get { return session.Database; } }
        public bool InTransaction { get; private set; }
        public bool Connected { get { return session != null && session.DatabaseConnection == this; } }
        public void ExecSQL(string statement)
        {
            if (session.SqlHandler == null) throw new COMException("No database behind this session", unchecked((int)0x80004005));
            session.SqlHandler(statement, null);
        }
        /// <summary>Stores the records from index on as objects of the class of that table.</summary>
        public void InsertIntoTableEx(string tableName, SmRecordList records, int index)
        {
            ISmClass c = session.MetaInfoObject.get_SmClassByTableName(tableName);
            if (c == null) throw new COMException("No table " + tableName, unchecked((int)0x80004005));
            for (int i = index; i < records.RecordCount; i++)
            {
                SmRecordClass r = ((SmRecordClass)records.GetRecord(i)).Copy();
                r.AddHeader("CLASS_ID", 0, SmDataTypesEnum.smTypeInteger);
                r.set_Value("CLASS_ID", c.ClassId);
                int id = r.get_ValueAsInteger("OBJECT_ID");
                session.Store.Table(c.ClassId)[id] = r;
                session.Store.lastObjectId = Math.Max(session.Store.lastObjectId, id);
            }
        }
        public void TransactionBegin(bool exclusive) { InTransaction = true; }
        public void TransactionCommit() { InTransaction = false; }
        public void TransactionRollBack() { InTransaction = false; }
        public void CloseDatabaseConnection() { InTransaction = false; }
    }

    public interface ISmStrings
    {
        int Count { get; }
        void Add(string value);
        string this[int index] { get; set; }
    }

    [ComImport, Guid("A0F2D6C6-3B77-11D2-BD22-00104B27975F"), CoClass(typeof(SmStringsClass))]
    public interface SmStrings : ISmStrings { }

    public class SmStringsClass : SmStrings
    {
        readonly List<string> items = new List<string>();
        public int Count { get { return items.Count; } }
        public void Add(string value) { items.Add(value); }
        public string this[int index] { get { return items[index]; } set { items[index] = value; } }
    }

    public interface ISmVariantList
    {
        int Count { get; }
        object this[string key] { get; set; }
    }

    /// <summary>Values by key, in the order first set.</summary>
    public class SmVariantListClass : ISmVariantList
    {
        readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();
        public int Count { get { return items.Count; } }
        public object this[string key]
        {
            get { int i = items.FindIndex(p => p.Key == key); return i < 0 ? null : items[i].Value; }
            set { int i = items.FindIndex(p => p.Key == key); if (i < 0) items.Add(new KeyValuePair<string, object>(key, value)); else items[i] = new KeyValuePair<string, object>(key, value); }
        }
    }

    public interface ISmLogFile
    {
        string FileName { get; }
        void SetUp(string fileName);
        void Write(string text, int level);
    }

    [ComImport, Guid("A0F2D6C7-3B77-11D2-BD22-00104B27975F"), CoClass(typeof(SmLogFileClass))]
    public interface SmLogFile : ISmLogFile { }

    /// <summary>Appends lines to the file set up.</summary>
    public class SmLogFileClass : SmLogFile
    {
        public string FileName { get; private set; }
        public void SetUp(string fileName) { FileName = fileName; }
        public void Write(string text, int level)
        {
            if (FileName != null) System.IO.File.AppendAllText(FileName, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
        }
    }

    public interface ISmOperationResults
    {
        SmRecordList OwnData { get; }
        void Clear();
    }

    public class SmOperationResultsClass : ISmOperationResults
    {
        public SmRecordList OwnData { get; set; } = new SmRecordListClass();
        public void Clear() { OwnData = new SmRecordListClass(); }
    }
}
