/*
 * Builds an in-process PLM client for the add-in tests: an engine with one PLM database and a
 * session opened and logged on as the office user. Class 12 is defined as a file-managed document
 * class with file name, directory and state attributes. The CAD interface and GUI services are
 * registered on the session, and the session goes into the application's session list. Store
 * inserts a document object for a file, Stored finds it again through the CAD interface, and State
 * reads its STATE attribute.
 */
using System;
using System.IO;
using JalvoVan.Std.Interop.JalvoVan.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using SmCadInterfaceServer;

namespace Enterprise.Tests.Part094
{
    /// <summary>The PLM client as the Office add-ins find it running: its application with a logged-on session, the CAD interface and GUI services, documents in the vault.</summary>
    public class PlmHost
    {
        /// <summary>
        /// One class id shared by the class definition, the CAD interface, Store, Stored and
        /// VaultDown.
        /// </summary>
        public const short Document = 12;
        public readonly SmApplicationClass App = new SmApplicationClass();
        public readonly SmSessionClass Session = new SmSessionClass();
        public readonly SmGUIServicesClass Gui = new SmGUIServicesClass();
        public readonly SmCADInterfaceServer Cad;
        public readonly SmUserMetaInfoClass.User User = new SmUserMetaInfoClass.User { Id = 1, Login = "office", Password = "pw" };
        /// <summary>
        /// Every file the tests create lives under this folder, and its temp subfolder is the CAD
        /// interface's temporary folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "jvoffice-" + Guid.NewGuid().ToString("N"));

        public PlmHost()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "temp"));
            SmEngineClass engine = new SmEngineClass();
            engine.DatabaseList.Add(new SmDatabaseClass { Alias = "PLM", Password = "pw" });
            Session.Init(engine, "Office", "cfg");
            Session.OpenDatabaseConnection("PLM", "pw", false);
            // The user is added before UserLogin, which logs on with the same login and password.
            Session.UserMetaInfoObject.Users.Add(User);
            Session.UserLogin("office", "pw");
            SmClassClass doc = Session.MetaInfoObject.DefineClass(Document, "Office Document", "DOCS", ClassTypeEnum.ctENGINEERING_CLASS);
            doc.FileManaged = true;
            doc.AddAttribute("FILE_NAME", SmDataTypesEnum.SM_DT_STRING, 255);
            doc.AddAttribute("DIRECTORY", SmDataTypesEnum.SM_DT_STRING, 255);
            doc.AddAttribute("STATE", SmDataTypesEnum.smTypeInteger, 2);
            // Created after the class is defined, and bound to that class id.
            Cad = new SmCADInterfaceServer(Session, Document) { TemporaryFolder = Path.Combine(Folder, "temp") };
            Gui.Session = Session;
            Session.Services["SmCad.SmCADInterface"] = Cad;
            Session.Services["SmGUISrv.SmGUIServices"] = Gui;
            App.SessionList[SmSessionEnum.siConstSession] = Session;
        }

        public string NewFile(string name)
        {
            string file = Path.Combine(Folder, name);
            File.WriteAllText(file, "x");
            return file;
        }

        /// <summary>Puts the file into the vault in that state, with the attribute values given (name, value, ...).</summary>
        public ISmObject Store(string file, short state, params string[] values)
        {
            ISmObject o = Session.ObjectStore.NewObject(Document);
            o.set_Value("FILE_NAME", Path.GetFileName(file));
            o.set_Value("DIRECTORY", Path.GetDirectoryName(file));
            o.set_Value("STATE", state);
            // Values come in name/value pairs: ("Revision", "C") sets Revision to C. An odd count
            // makes values[i + 1] throw IndexOutOfRangeException.
            for (int i = 0; i < values.Length; i += 2) o.set_Value(values[i], values[i + 1]);
            o.InsertEx(Session.ObjectStore.DefaultBehavior);
            return o;
        }

        /// <summary>The vault's object of the file; null when it holds none.</summary>
        public ISmObject Stored(string file)
        {
            SmRecordListClass list = new SmRecordListClass();
            list.AddHeader("FILE_NAME", 255, SmDataTypesEnum.SM_DT_STRING);
            list.set_Value("FILE_NAME", 0, file);
            int objectId; short classId;
            // FindObject returning 0 means a match, and the class and object ids it fills are used
            // to retrieve the object; any other result gives null.
            return Cad.FindObject(list, out objectId, out classId) == 0 ? Session.ObjectStore.RetrieveObject(classId, objectId) : null;
        }

        /// <summary>
        /// For a file the vault does not hold, Stored returns null and this throws
        /// NullReferenceException.
        /// </summary>
        public short State(string file) { return Stored(file).Data.get_ValueAsSmallInt("STATE"); }
    }
}
