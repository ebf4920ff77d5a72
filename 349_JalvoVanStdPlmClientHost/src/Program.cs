// Example that plays the PLM client for its add-ins on the PLM client stand-in: it logs on to the database PLM of
// SMTEAM32.INI (its data file PLM.xml, next to the program), gives the session what the client keeps beside the data
// file's classes and objects, and runs one command: it calls the entry the client calls and prints its result.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DmdCallBackUser;
using ESMechanismUpgrade;
using Jalvovan.Std.Applications.DataModelDesign.DBLayer;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Std.Applications.Bom.Copy;
using JalvoVan.Std.Bom.Copy;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Maps;
using JalvoVan.Std.Data.JalvoVan;
using Jalvovan.Std.FilterEditor;
using JalvoVan.Std.Foundation.SmartIntegrationServerTools;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerAdapters;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllers;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.TransferClientServer;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartDataModelDesigner;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmIntegrationTools;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace JalvoVan.Std.PlmClient.Host
{
    /// <summary>
    /// Each command receives the session that Main opens on the database PLM. Exchange also opens
    /// PLM2 itself, and oledb ignores the session. Report and Filter answer modal dialogs with
    /// WinForms timers, which is why Main is STAThread.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Fail prints this text when the command word is unknown or a command has too few
        /// arguments.
        /// </summary>
        const string Usage = "commands: report <ProgId or name> [<class> <object>...] | filter <class> <object> [<from> <to>] | bomcopy <class> <object> <link class>"
            + " | esupgrade | dmd 079 | dmd 085 | integration <object> | exchange save <file> <part number>... | exchange load <file> | exchange delta <old file> <new file>"
            + " | oledb [<user> <password> <database> <SQL>] | vault put <file>... | vault list | vault get <name>... <folder>";
        /// <summary>
        /// BaseDirectory normally ends with a separator, which LogOn trims before using the path as
        /// the home directory. Path.Combine calls accept it either way.
        /// </summary>
        static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        [STAThread]
        public static int Main(string[] args)
        {
            SmSessionClass session = LogOn("PLM");
            // Main logs on before looking at the arguments, so even a bad or empty command needs
            // SMTEAM32.INI and PLM.xml. No arguments at all selects "" and prints the usage.
            switch (args.Length == 0 ? "" : args[0])
            {
                case "report": return Report(session, args);
                case "filter": return Filter(session, args);
                case "bomcopy": return BomCopy(session, args);
                case "esupgrade": return EsUpgrade(session);
                // dmd accepts only 079 or 085 as its second word. Anything else, or nothing, is a
                // usage failure.
                case "dmd": return args.Length > 1 && args[1] == "079" ? DmdStates(session) : args.Length > 1 && args[1] == "085" ? DmdDatabaseObjects(session) : Fail(Usage);
                case "integration": return Integration(session, args);
                case "exchange": return Exchange(session, args);
                case "oledb": return OleDbJob.Run(args.Skip(1).ToArray());
                case "vault": return VaultJob.Run(session, args.Skip(1).ToArray());
                default: return Fail(Usage);
            }
        }

        /// <summary>
        /// Exit code 2 marks a usage failure, apart from the 1 that commands return when the
        /// operation itself is refused.
        /// </summary>
        static int Fail(string message)
        {
            Console.WriteLine(message);
            return 2;
        }

        /// <summary>
        /// The client's log-on: the engine reads SMTEAM32.INI, a session opens the database as user admin; then the
        /// client's GUI services (active view: product view 1) and home directory, and from the database's data file
        /// what the client keeps beside its classes and objects (revisions, settings).
        /// </summary>
        static SmSessionClass LogOn(string alias)
        {
            SmEngineClass engine = new SmEngineClass();
            engine.Init("SMTEAM32.INI");
            SmSessionClass session = (SmSessionClass)engine.CreateSession("SmTeam32", "SMTEAM32.INI");
            // The log-in result is not checked.
            session.UserLogin("admin", "");
            session.OpenDatabaseConnection(alias, "", false);
            // Trimming turns a folder such as "/app/" into "/app".
            session.ConfigObject.HomeDirectory = Folder.TrimEnd(Path.DirectorySeparatorChar);
            session.Services["SmGUISrv.SmGUIServices"] = new SmGUIServicesClass { Session = session, ActiveViewWindow = new SmViewClass { ProductViewId = 1 } };
            // The data file is named after the alias, so PLM.xml here and PLM2.xml for the
            // exchange target. XElement.Load throws if the file is missing.
            XElement data = XElement.Load(Path.Combine(Folder, alias + ".xml"));
            // Each Revision element links two objects of one class, Previous and Next, by object
            // id. The explicit (int) conversion throws when an attribute is missing, and the
            // result is then narrowed to the short class id.
            foreach (XElement r in data.Elements("Revision"))
                session.Store.AddRevision(session.ObjectStore.RetrieveObject((short)(int)r.Attribute("Class"), (int)r.Attribute("Previous")),
                    session.ObjectStore.RetrieveObject((short)(int)r.Attribute("Class"), (int)r.Attribute("Next")));
            SettingsFunctions settings = new SettingsFunctions(session);
            foreach (XElement s in data.Elements("Setting"))
            {
                // The ! applies to the nullable bool before ?? does. User="true" gives admin
                // false, User="false" gives true, and a missing attribute gives null and so true:
                // a setting is administrative unless it is marked as a user setting.
                bool admin = !(bool?)s.Attribute("User") ?? true;
                SmRecordList record = settings.GetEmptySettingData(admin);
                // Every attribute whose name contains VALUE is copied by its own name into row 0
                // of the empty settings record. For example, VALUE1="x" sets field VALUE1 to x.
                foreach (XAttribute value in s.Attributes().Where(v => v.Name.LocalName.Contains("VALUE")))
                    record.set_ValueAsString(value.Name.LocalName, 0, value.Value);
                // The user id goes with every setting, administrative ones included.
                settings.SetSettingValues((string)s.Attribute("Section"), (string)s.Attribute("Subject"), admin, session.UserMetaInfo.UserId, record);
            }
            return session;
        }

        /// <summary>The records of the objects the user selected, as the client hands them to an add-in.</summary>
        static SmRecordList Selection(string[] args, int first)
        {
            // args[first] is the class id and every later argument is an object id. With "report X
            // 12 5 7" and first 2, the list holds (12, 5) and (12, 7). With no object ids, it
            // holds only the two headers.
            SmRecordList list = new SmRecordListClass();
            list.AddHeader("CLASS_ID", 0, SmDataTypesEnum.smTypeInteger);
            list.AddHeader("OBJECT_ID", 0, SmDataTypesEnum.smTypeLargeInt);
            for (int i = first + 1; i < args.Length; i++)
            {
                int r = list.AddRecord();
                list.set_Value("CLASS_ID", r, short.Parse(args[first]));
                list.set_Value("OBJECT_ID", r, int.Parse(args[i]));
            }
            return list;
        }

        /// <summary>The GUI service's messages to the user.</summary>
        static void PrintMessages(ISmSession session)
        {
            // The store's Messages accumulate, so this prints every message the GUI service
            // recorded in the session, not just those of the last call.
            foreach (string message in ((SmGUIServicesClass)session.GetService("SmGUISrv.SmGUIServices")).Store.Messages)
                Console.WriteLine("message: " + message);
        }

        /// <summary>
        /// A report: the client creates the entry class by its ProgId and calls its one method with the session and the
        /// selection. The report's dialog is answered with OK, as the tests do (Run stays disabled
        /// while no output format is checked, and the sample settings check none). Prints the files the report wrote.
        /// </summary>
        static int Report(SmSessionClass session, string[] args)
        {
            if (args.Length < 2) return Fail(Usage);
            // The entry class is searched for in the assembly of TopItemsReportUI: a public class
            // carrying a GuidAttribute whose ProgId or short name equals the argument.
            // GenerateProgIdForType gives the ProgIdAttribute value if there is one, and otherwise
            // the full type name.
            Type entry = typeof(JalvoVan.Std.Reports.GUI.Windows.TopItemsReportUI).Assembly.GetTypes()
                .FirstOrDefault(t => t.IsPublic && t.IsClass && t.GetCustomAttributes(typeof(GuidAttribute), false).Length > 0 && (Marshal.GenerateProgIdForType(t) == args[1] || t.Name == args[1]));
            if (entry == null) return Fail("No report entry class " + args[1]);
            // The entry is called through the first public instance method the class itself
            // declares, with the session and the selection.
            MethodInfo method = entry.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)[0];
            // A WinForms timer ticks on this thread, and the modal dialog's message loop keeps
            // dispatching its ticks while Invoke is blocked. So every 200 ms, any modal
            // SolutionsForm is closed with OK.
            Timer run = new Timer { Interval = 200 };
            run.Tick += delegate
            {
                // The open forms are copied first, because setting DialogResult closes a modal
                // form and can change OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (form is JalvoVan.Solutions.PLMDB.GUI.Windows.SolutionsForm && form.Modal) form.DialogResult = DialogResult.OK;
            };
            run.Start();
            string reports = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "JalvoVan", "Reports");
            // The snapshot maps each report file whose name contains " - " to its last write time,
            // and is empty while the folder does not exist.
            Func<Dictionary<string, DateTime>> files = () => Directory.Exists(reports) ? Directory.GetFiles(reports, "* - *").ToDictionary(f => f, File.GetLastWriteTimeUtc) : new Dictionary<string, DateTime>();
            Dictionary<string, DateTime> before = files();
            // The selection starts at args[2], so args[2] is the class id and later arguments are
            // object ids.
            object result = method.Invoke(Activator.CreateInstance(entry), new object[] { session, Selection(args, 2) });
            run.Stop();
            // The result is printed as text and as a number. Convert.ToInt32 throws if the result
            // cannot be converted.
            Console.WriteLine(Marshal.GenerateProgIdForType(entry) + "." + method.Name + ": " + result + " (" + Convert.ToInt32(result) + ")");
            PrintMessages(session);
            // Contains on the dictionary compares whole key/value pairs, so a file counts as new
            // if it was created or rewritten with a different write time during the call.
            foreach (string file in files().Where(f => !before.Contains(f)).Select(f => f.Key))
            {
                Console.WriteLine("report file: " + file);
                // In an XML report, each child element is a row and its children are the fields.
                // Names are decoded from XmlConvert's escaping, so "Part_x0020_No" prints as "Part
                // No".
                if (file.EndsWith(".xml"))
                    foreach (XElement row in XElement.Load(file).Elements())
                        Console.WriteLine("  " + XmlConvert.DecodeName(row.Name.LocalName) + ": "
                            + string.Join("; ", row.Elements().Select(v => XmlConvert.DecodeName(v.Name.LocalName) + "=" + v.Value)));
            }
            return 0;
        }

        /// <summary>
        /// The filter editor (020): the client hands it the filter object's record; the dialog is answered as the user
        /// would (a unit range when one is given, else OK). Prints the record after the editor.
        /// </summary>
        static int Filter(SmSessionClass session, string[] args)
        {
            if (args.Length < 3) return Fail(Usage);
            ISmObject filterObject = session.ObjectStore.RetrieveObject(short.Parse(args[1]), int.Parse(args[2]));
            SmRecordList record = new SmRecordListClass();
            // The editor works on a copy of the object's data in a new record list, and that copy
            // is what is printed afterwards.
            record.CatSmRecord(filterObject.Data);
            IFilterEditorHelper helper = new FilterEditorHelper();
            helper.Init(session, session.MetaInfo.get_SmClass(short.Parse(args[1])), record);
            // The timer stops once the form is found, so the dialog is answered exactly once.
            // Ticks before the editor opens return without doing anything.
            Timer user = new Timer { Interval = 200 };
            user.Tick += delegate
            {
                Form editor = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "FilterEditorForm");
                if (editor == null) return;
                user.Stop();
                Console.WriteLine("editor shows: " + editor.Controls.Find("unitOptions", true)[0].Text + " " + editor.Controls.Find("unitFrom", true)[0].Text + "-" + editor.Controls.Find("unitTo", true)[0].Text);
                // A unit range is entered only when both bounds are given. With only <from>, the
                // dialog is confirmed unchanged.
                if (args.Length > 4)
                {
                    ((ComboBox)editor.Controls.Find("unitOptions", true)[0]).SelectedIndex = 1;
                    editor.Controls.Find("unitFrom", true)[0].Text = args[3];
                    editor.Controls.Find("unitTo", true)[0].Text = args[4];
                }
                ((Button)editor.Controls.Find("okButton", true)[0]).PerformClick();
            };
            user.Start();
            // ShowEditor blocks until the dialog closes, and the timer answers the dialog
            // meanwhile.
            Console.WriteLine("ShowEditor: " + helper.ShowEditor());
            // The record is read after the dialog, so it shows any range the editor stored.
            Console.WriteLine("filter record: TDM_UNIT_EFFECTIVITY_START=" + record.get_ValueAsString("TDM_UNIT_EFFECTIVITY_START", 0)
                + "; TDM_UNIT_EFFECTIVITY_END=" + record.get_ValueAsString("TDM_UNIT_EFFECTIVITY_END", 0));
            return 0;
        }

        /// <summary>The BOM copy (089) of the object's structure under the link class, by a mapping of its class to itself.</summary>
        static int BomCopy(SmSessionClass session, string[] args)
        {
            if (args.Length < 4) return Fail(Usage);
            JalvoVanNodeTypeFactory types = new JalvoVanNodeTypeFactory(session.MetaInfo);
            ISmObject source = session.ObjectStore.RetrieveObject(short.Parse(args[1]), int.Parse(args[2]));
            // The mapping maps the source object's node type to itself under the same names, so
            // the copy keeps the class.
            Mapping mapping = new Mapping("Copy", "1", null);
            JalvoVan.Std.Data.Interfaces.INodeType type = types.GetNodeTypeByName(session.MetaInfo.get_SmClass(source.ClassId).Name);
            mapping.AddNodeMapping(NodeMapping.Create(type, type, type.Name, type.Name));
            BomCopyApplication application = new BomCopyApplication(session, new ApplicationsContext(), types);
            try
            {
                // The link class of args[3] decides which structure under the source object is
                // copied.
                application.Copy(new JalvoVanNodeFactory(types).CreateNodeFromSmObject(source), mapping,
                    new JalvoVanLinkNodeType(session.MetaInfo.get_SmClass(short.Parse(args[3])), types), new EvaluationReport(null));
                Console.WriteLine("copied");
                return 0;
            }
            catch (InvalidLicenseException e)
            {
                // A refused licence prints the message id and how many objects of the source class
                // exist, then returns 1.
                Console.WriteLine("BOM copy refused: " + e.MessageId + "; objects of class " + type.Name + ": " + Objects(session, source.ClassId).Count);
                return 1;
            }
        }

        /// <summary>
        /// The electronic-signature upgrade (041) as the data-model designer runs it. The database's part: users are
        /// found by the names a select names; the other statements are printed.
        /// </summary>
        static int EsUpgrade(SmSessionClass session)
        {
            // Every statement goes through this handler. Only SQL containing "from USERS" gets
            // records: the user objects whose FIRST_NAME and LAST_NAME both appear quoted in the
            // text. For example, 'Ann' and 'Lee' match user Ann Lee. Other statements are printed
            // and get null.
            session.SqlHandler = (sql, parameters) =>
            {
                if (!sql.Contains("from USERS")) { Console.WriteLine("sql: " + sql); return null; }
                SmRecordList users = new SmRecordListClass();
                foreach (ISmObject u in Objects(session, session.MetaInfo.get_SmClassByTableName("USERS").ClassId))
                    if (sql.Contains("'" + u.get_Value("FIRST_NAME") + "'") && sql.Contains("'" + u.get_Value("LAST_NAME") + "'")) users.CatSmRecord(u.Data);
                return users;
            };
            string log = JalvoVan.Std.RCF.Common.SystemLogger.LogFilePath("RCF_UPGRADE");
            // The log is deleted first, so the text printed at the end holds only this run's
            // entries.
            File.Delete(log);
            string warning;
            new SmEsUpgrade().Execute(session, out warning);
            Console.WriteLine("warning: " + warning);
            // The signatures are listed after the upgrade, showing the records it created with
            // their signer and meaning.
            foreach (ISmObject s in Objects(session, session.MetaInfo.get_SmClassByTableName("TDMX_SIGNATURES").ClassId))
                Console.WriteLine("signature " + s.ObjectId + ": on object " + s.get_Value("TDMX_ON_OBJECT_ID") + ", signer " + s.get_Value("TDMX_SIGNER") + " (user " + s.get_Value("TDMX_SIGNER_ID") + "), " + s.get_Value("TDMX_MEANING"));
            if (File.Exists(log)) Console.WriteLine("log " + log + ":\n" + File.ReadAllText(log));
            return 0;
        }

        static List<ISmObject> Objects(ISmSession session, short classId)
        {
            // The query has one role, "F", on the class, so it returns every object of that class.
            // Callers that index [0] or use First need at least one object to exist.
            ISmQuery query = session.ObjectStore.NewQuery();
            query.QueryDefinition.Roles.Add(classId, "F");
            query.Run();
            ISmObjects objects = session.ObjectStore.ObjectsFromData(query.QueryResult, true);
            return Enumerable.Range(0, objects.Count).Select(i => objects[i]).ToList();
        }

        /// <summary>The data-model designer applying a data library that names the add-on 079: prints the states it leaves.</summary>
        static int DmdStates(SmSessionClass session)
        {
            string warning;
            ((ISmDlbAddOn)new TDmdCallBackUser()).Execute(session, true, out warning);
            Console.WriteLine("warning: " + warning);
            foreach (ISmObject s in Objects(session, session.MetaInfo.get_SmClassByName("State").ClassId))
                Console.WriteLine("state " + s.ObjectId + ": " + s.get_Value("TDM_NAME") + ", image " + s.get_Value("TDM_IMAGE") + ", order " + s.get_Value("VALUE_ORDER")
                    + ", default " + s.get_Value("TDM_IS_DEFAULT") + ", mechanism " + s.get_Value("TDM_BEHAVIOR_ID"));
            return 0;
        }

        /// <summary>
        /// The data-model designer creating the database objects (085) on an Oracle database. The database's part: the
        /// catalog selects are answered from the types and functions created in this run; the DDL is printed.
        /// </summary>
        static int DmdDatabaseObjects(SmSessionClass session)
        {
            session.DatabaseObject.DatabaseType = 2;
            // These sets stand in for the catalog: they hold the types and functions created and
            // not dropped during this run.
            SortedSet<string> types = new SortedSet<string>(), functions = new SortedSet<string>();
            session.SqlHandler = (sql, parameters) =>
            {
                // Any select is answered from the sets, one NAME row per entry: types if it
                // mentions USER_TYPES, and functions otherwise.
                if (sql.StartsWith("select"))
                {
                    SmRecordList list = new SmRecordListClass();
                    list.AddHeader("NAME", 30, SmDataTypesEnum.SM_DT_STRING);
                    foreach (string n in sql.Contains("USER_TYPES") ? types : functions) list.set_ValueAsString("NAME", list.AddRecord(), n);
                    return list;
                }
                Console.WriteLine("sql: " + sql.Replace("\r", ""));
                // The text is split into at most four pieces, with '(' as a separator so that a
                // name is cut off before its parameter list. "create type FOO as object" gives
                // create, type, FOO; "drop function BAR" gives drop, function, BAR. A create adds
                // the name, any other verb removes it.
                string[] words = sql.Split(new[] { ' ', '\n', '\r', '(' }, 4);
                SortedSet<string> set = words[1] == "type" ? types : functions;
                if (words[0] == "create") set.Add(words[2]); else set.Remove(words[2]);
                return null;
            };
            IDataModelDBLayer layer = new DataModelDBLayer();
            layer.InitForJalvoVanSession(session);
            // All kinds are requested, and the sets printed afterwards show what remains after
            // every create and drop.
            layer.CreateDBObjects(DBObjectKinds.All);
            Console.WriteLine("types: " + string.Join(", ", types));
            Console.WriteLine("functions: " + string.Join(", ", functions));
            return 0;
        }

        /// <summary>
        /// The integration tools (086) copying a CAD document of the SolidWorks integration with its linked files from the
        /// vault (the folder Vault beside the program), the integration's Description property mapped to TDM_DESCRIPTION.
        /// Prints the .ixf it writes.
        /// </summary>
        static int Integration(SmSessionClass session, string[] args)
        {
            if (args.Length < 2) return Fail(Usage);
            ISmClasses classes = session.MetaInfo.SmAllClasses;
            // The document class is the first class managed by the SolidWorks mechanism. First
            // throws if there is none.
            SmClassClass document = (SmClassClass)Enumerable.Range(0, classes.Count).Select(i => classes[i]).First(c => c.MechanismManaged(session.MetaInfoObject.MechanismId("SolidWorks")));
            SmSessionUtilClass util = (SmSessionUtilClass)session.GetService("SmUtil.SmSessionUtil");
            // The first Vault object serves as the work-in-progress vault, and its files are read
            // from the folder Vault beside the program.
            ISmObject vault = Objects(session, session.MetaInfo.get_SmClassByName("Vault").ClassId)[0];
            util.VaultFolders[vault.ObjectId] = Path.Combine(Folder, "Vault");
            util.ObjectVaults[VaultTypeEnum.VT_WIP] = vault;
            SmPropertyGroupClass group = new SmPropertyGroupClass { Name = "Description" };
            // The integration property Description is mapped to the document class's
            // TDM_DESCRIPTION attribute, under group type Custom for the application SolidWorks.
            group.AddProperty("Description").MappingList.Add(new SmClassMappingClass { ClassId = document.ClassId, Attribute = document.Attributes.ItemByName("TDM_DESCRIPTION") });
            SmPropertyGroupTypeClass custom = new SmPropertyGroupTypeClass { Name = "Custom" };
            custom.GroupList.Add(group);
            SmIntegrationStoreClass store = new SmIntegrationStoreClass();
            store.Applications["SolidWorks"] = new SmPropertyGroupTypesClass { custom };
            session.Services["SmIntegrationTool.SmIntegrationStore"] = store;
            // CopyFiles takes the object id from args[1] and returns the path of the .ixf it
            // wrote. The file's contents are printed below that path.
            string ixf = new SmIntegrationToolsInternal().CopyFiles(int.Parse(args[1]), document.ClassId, "SolidWorks", session);
            Console.WriteLine("ixf: " + ixf);
            Console.WriteLine(File.ReadAllText(ixf));
            return 0;
        }

        /// <summary>
        /// The data-exchange command over 072's adapter: save writes a package of components of PLM to a file; load reads a
        /// package and saves its objects into the second database PLM2; delta deletes from PLM2 the objects the new package
        /// removes. Prints the package's objects and, after load and delta, PLM2's components and materials.
        /// </summary>
        static int Exchange(SmSessionClass session, string[] args)
        {
            if (args.Length < 3) return Fail(Usage);
            PublicDataExchangeFactory factory = PublicDataExchangeFactoryManager.PublicDataExchangeFactory;
            // The target database gets its own log-on and data file (PLM2.xml). This happens
            // before the subcommand is checked, so even a bad subcommand needs PLM2.
            SmSessionClass target = LogOn("PLM2");
            // Objects are read from PLM through the load context's session and written to PLM2
            // through the save context's session.
            Context load = new Context(), save = new Context();
            load["Session"] = session;
            save["Session"] = target;
            DataExchangeControllerAdapter adapter = new DataExchangeControllerAdapter(load, save);
            BinaryFormatter formatter = new BinaryFormatter();
            switch (args[1])
            {
                case "save":
                    // The package is named after the file without its extension, so "parts.pkg"
                    // gives "parts".
                    DataExchangeController package = new DataExchangeController(factory.NewPackageIdentifier(Path.GetFileNameWithoutExtension(args[2])), adapter);
                    foreach (string number in args.Skip(3))
                    {
                        // Each part number identifies one Component by its PART_NUMBER attribute.
                        IDataExchangeControllerObject o = package.GetObject(factory.NewObjectIdentifier(factory.NewClassIdentifier("Component"), new[] { "PART_NUMBER" }, new object[] { number }));
                        adapter.RetrieveAllAttibutes(o);
                        // Attribute values are resolved on the thread pool. Waiting here makes
                        // every object complete before the next one starts and before the package
                        // is serialized.
                        adapter.ThreadPoolResolveValuesFinishedEvent.WaitOne();
                    }
                    // Save returns after printing the package and does not list PLM2.
                    using (Stream file = File.Create(args[2])) formatter.Serialize(file, package);
                    PrintPackage(package);
                    return 0;
                case "load":
                    DataExchangeController read;
                    using (Stream file = File.OpenRead(args[2])) read = (DataExchangeController)formatter.Deserialize(file);
                    // The adapter created in this run is attached to the read package.
                    read.LoadAdapter = adapter;
                    PrintPackage(read);
                    foreach (IDataExchangeControllerObject o in Enumerable.Range(0, read.Count).Select(i => read[i]).ToList())
                    {
                        adapter.RetrieveAllAttibutes(o);
                        adapter.ThreadPoolResolveValuesFinishedEvent.WaitOne();
                        // Each object is fully resolved and its tree evaluated before it is saved.
                        // The printed line shows the save action chosen for the object and what
                        // SaveObjectTree returned.
                        adapter.EvaluatePackageObjectTree(o);
                        Console.WriteLine(o.ObjectIdentifier.PrimarySetString + ": " + o.SaveObjectActtion + ", saved " + adapter.SaveObjectTree(o));
                    }
                    break;
                case "delta":
                    // Delta needs both the old and the new file.
                    if (args.Length < 4) return Fail(Usage);
                    DataExchangeController oldPackage, newPackage;
                    using (Stream file = File.OpenRead(args[2])) oldPackage = (DataExchangeController)formatter.Deserialize(file);
                    using (Stream file = File.OpenRead(args[3])) newPackage = (DataExchangeController)formatter.Deserialize(file);
                    // The delta of the old and new packages drives the deletion in PLM2 of objects
                    // that are in the old package but not in the new one.
                    adapter.SaveDeletedDeltaObects(new DataExchangePackageDelta(factory.NewPackageIdentifier("Delta"), oldPackage, newPackage));
                    break;
                default: return Fail(Usage);
            }
            foreach (ISmObject o in Objects(target, target.MetaInfo.get_SmClassByName("Component").ClassId))
                Console.WriteLine("PLM2 component " + o.get_Value("PART_NUMBER") + ": " + o.get_Value("DESCRIPTION") + ", material "
                    + target.ObjectStore.RetrieveObject(target.MetaInfo.get_SmClassByName("Material").ClassId, Convert.ToInt32(o.get_Value("MATERIAL")))?.get_Value("NAME"));
            foreach (ISmObject o in Objects(target, target.MetaInfo.get_SmClassByName("Material").ClassId))
                Console.WriteLine("PLM2 material " + o.get_Value("NAME") + ": density " + o.get_Value("DENSITY"));
            return 0;
        }

        static void PrintPackage(DataExchangeController package)
        {
            for (int i = 0; i < package.Count; i++)
            {
                IDataExchangeControllerObject o = package[i];
                // Each object prints as its primary key followed by its attributes. A value that
                // refers to another object prints as that object's primary key string.
                Console.WriteLine("package " + package.Identifier.Name + ": " + o.ObjectIdentifier.PrimarySetString + " " + string.Join("; ", Enumerable.Range(0, o.AttributesCount)
                    .Select(a => o[a].Identifier.AttributeName + "=" + (o[a].Value.Value is IObjectIdentifier ? ((IObjectIdentifier)o[a].Value.Value).PrimarySetString : o[a].Value.Value))));
            }
        }
    }
}
