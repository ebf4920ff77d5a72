// Example that does Office's part for the JalvoVan Office add-ins, 094 (STExcelX, Excel) and 026 (STWord, Word), on the
// Office and PLM client stand-ins. The PLM client runs with the database of SMTEAM32.INI and its data file PLM.xml, its
// user logged on, its CAD interface keeping Office documents as objects of class 12 and its configuration checking Word
// documents in on close. Excel or Word loads the add-in (Connect.OnConnection); then each argument in turn is a click on
// the JalvoVan menu entry of that tag (TAG=FILE: the user then enters FILE in the Save As dialog) or, when no entry has
// that tag, the opening of that file; at the end the open documents are closed and the add-in unloaded. After each step
// the vault's state and attributes of the active document and the document's own properties are printed.
using System;
using System.Collections.Generic;
using System.IO;
using JalvoVan.Std.Interop.JalvoVan.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.Microsoft.MSADDNDR;
using Microsoft.Office.Core;
using SmCadInterfaceServer;

namespace JalvoVan.Std.Office.Host
{
    public static class Program
    {
        /// <summary>PLM.xml's class of the Office documents.</summary>
        const short DocumentClassId = 12;
        /// <summary>The user of SMTEAM32.INI who is logged on to the PLM client.</summary>
        const string User = "office", Password = "office";
        static readonly string[] States = { "new", "checked in", "checked out", "released", "obsolete" };

        public static int Main(string[] args)
        {
            if (args.Length < 1 || (args[0] != "excel" && args[0] != "word"))
            {
                Console.Error.WriteLine("usage: JalvoVan.Std.Office.Host.exe excel|word [menu-entry-tag[=file]|file]...");
                return 2;
            }
            bool word = args[0] == "word";
            SmCADInterfaceServer cad;
            SmSessionClass session = LogOn(out cad);
            SmApplicationClass client = new SmApplicationClass();
            client.SessionList[SmSessionEnum.siConstSession] = session;
            Console.WriteLine("PLM client: database " + session.DatabaseObject.Name + ", user " + User + " logged on");

            IDTExtensibility2 addIn = word ? new STWord.Connect() : new STExcelX.Connect();
            // Mono has no COM class registry, so the add-in's CreateObject("JalvoVan.Application") cannot reach the running
            // PLM client: the host hands it over as the running application the add-in reuses.
            Type connect = addIn.GetType();
            connect.Assembly.GetType(connect.Namespace + ".STGlobalVars").GetField("goSmartApp").SetValue(null, client);
            dynamic office = word ? (object)new Microsoft.Office.Interop.Word.ApplicationClass() : new Microsoft.Office.Interop.Excel.ApplicationClass();
            dynamic documents = word ? office.Documents : office.Workbooks;
            Func<dynamic> active = () => documents.Count == 0 ? null : word ? office.ActiveDocument : office.ActiveWorkbook;
            CommandBars bars = office.CommandBars;
            Array custom = null;
            addIn.OnConnection(office, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
            Console.WriteLine(office.Name + ": " + connect.FullName + " connected, menu " + bars.FindControl(Type: null, Tag: "mniJalvoVan").Caption);

            for (int i = 1; i < args.Length; i++)
            {
                string[] tagFile = args[i].Split(new[] { '=' }, 2);
                CommandBarControl entry = bars.FindControl(Type: null, Tag: tagFile[0]);
                if (entry != null)
                {
                    if (tagFile.Length > 1)
                        office.Dialogs[word ? (dynamic)Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFileSaveAs : Microsoft.Office.Interop.Excel.XlBuiltInDialog.xlDialogSaveAs].FileNameToEnter = Path.GetFullPath(tagFile[1]);
                    // A disabled or hidden entry cannot be clicked.
                    Console.WriteLine((entry.Enabled && entry.Visible ? "click " : "not clicked, disabled: ") + args[i] + " (" + entry.Caption + ")");
                    if (entry.Enabled && entry.Visible)
                        entry.Execute();
                }
                else
                {
                    Console.WriteLine("open " + args[i]);
                    documents.Open(Path.GetFullPath(args[i]));
                }
                dynamic document = active();
                if (document == null)
                    Console.WriteLine("  no document open");
                else
                    Report(session, cad, document.FullName, document.CustomDocumentProperties);
            }
            while (documents.Count > 0)
            {
                string file = active().FullName;
                Console.WriteLine("close " + file);
                active().Close();
                Report(session, cad, file, null);
            }
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            Console.WriteLine(office.Name + ": add-in disconnected, PLM user logged on: " + session.UserLoggedOn);
            return 0;
        }

        /// <summary>The PLM client's part: its engine reads SMTEAM32.INI, the user logs on to its database, and the session
        /// offers the CAD interface and GUI services and the client's configuration.</summary>
        static SmSessionClass LogOn(out SmCADInterfaceServer cad)
        {
            SmEngineClass engine = new SmEngineClass();
            engine.Init("SMTEAM32.INI");
            SmDatabaseClass database = engine.DatabaseList[0];
            SmSessionClass session = (SmSessionClass)engine.CreateSession("JalvoVan", "SMTEAM32.INI");
            session.OpenDatabaseConnection(database.Alias, database.Password, false);
            if (!session.UserLogin(User, Password))
                throw new InvalidOperationException("Login failed for " + User + " on " + database.Alias);
            cad = new SmCADInterfaceServer(session, DocumentClassId);
            session.Services["SmCad.SmCADInterface"] = cad;
            session.Services["SmGUISrv.SmGUIServices"] = new SmGUIServicesClass { Session = session };
            session.ConfigObject.Values[@"$Local\Microsoft Word\CheckInOnClose"] = "YES";
            return session;
        }

        /// <summary>Prints the vault's object of the file (state and attributes) and, given, the document's properties.</summary>
        static void Report(SmSessionClass session, SmCADInterfaceServer cad, string file, object properties)
        {
            SmRecordListClass list = new SmRecordListClass();
            list.AddHeader("FILE_NAME", 255, SmDataTypesEnum.SM_DT_STRING);
            list.set_Value("FILE_NAME", 0, file);
            int objectId;
            short classId;
            if (cad.FindObject(list, out objectId, out classId) != 0)
                Console.WriteLine("  vault: no object of " + file);
            else
            {
                SmRecord data = session.ObjectStore.RetrieveObject(classId, objectId).Data;
                short state = data.get_ValueAsSmallInt("STATE");
                List<string> values = new List<string>();
                for (int i = 0; i < data.Headers.Count; i++)
                {
                    string name = data.Headers.ItemByIndex(i).Name;
                    if (Array.IndexOf(new[] { "FILE_NAME", "DIRECTORY", "STATE", "OBJECT_ID", "CLASS_ID" }, name) < 0 && data.get_ValueAsString(name) != "")
                        values.Add(name + "=" + data.get_ValueAsString(name));
                }
                Console.WriteLine("  vault: " + file + ", state " + state + " (" + States[state] + ")" + (values.Count > 0 ? ", " + string.Join(", ", values) : ""));
            }
            if (properties == null)
                return;
            List<string> props = new List<string>();
            foreach (DocumentProperty p in (DocumentProperties)properties)
                props.Add(p.get_Name() + "=" + p.get_Value());
            Console.WriteLine("  document: " + file + ", properties: " + (props.Count > 0 ? string.Join(", ", props) : "none"));
        }
    }
}
