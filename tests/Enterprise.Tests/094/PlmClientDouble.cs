// Test helper: the PLM client's side that the Office add-ins (094, 026) reach by late binding - the JalvoVan application
// ("JalvoVan.Application"), its session, the CAD interface service ("SmCad.SmCADInterface") and record lists - which the
// PLM stand-in in stubs/PLMClient does not hold yet. The vault keeps documents by file name with their state:
// -1 not in the vault, 0 new, 1 checked in, 2 checked out, 3 released, 4 obsolete.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Enterprise.Tests.Part094
{
    public class PlmRecordList
    {
        public readonly List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
        public PlmRecordList() { Value = ValueAsInteger = ValueAsSmallInt = new Cells(this); }
        public Cells Value { get; private set; }
        public Cells ValueAsInteger { get; private set; }
        public Cells ValueAsSmallInt { get; private set; }
        public int RecordCount { get { return Rows.Count; } }
        public void AddHeader(string name, int size, int type) { }
        public int AddRecord() { Rows.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)); return Rows.Count - 1; }

        public class Cells
        {
            readonly PlmRecordList list;
            internal Cells(PlmRecordList list) { this.list = list; }
            public object this[string name, int index]
            {
                get { object v; return list.Rows[index].TryGetValue(name, out v) ? v : ""; }
                set { list.Rows[index][name] = value; }
            }
        }
    }

    public class PlmDocument
    {
        public int ObjectId;
        public short ClassId = 12;
        public short State;
        public Dictionary<string, string> Props = new Dictionary<string, string>();
        // The object's attribute record as the object store gives it (Data.Headers / ValueAsString).
        public PlmDocument Data { get { return this; } }
        public PlmDocument Headers { get { return this; } }
        public int Count { get { return Props.Count; } }
        public PlmDocument ItemByIndex(int index) { return new PlmDocument { Name = Props.Keys.ElementAt(index) }; }
        public string Name;
        public string ValueAsString(string name) { return Props[name]; }
    }

    public class PlmClient
    {
        public readonly Dictionary<string, PlmDocument> Vault = new Dictionary<string, PlmDocument>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Calls = new List<string>();
        public readonly HashSet<int> DeniedOperations = new HashSet<int>();
        public readonly Dictionary<string, string> Config = new Dictionary<string, string>();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "jvoffice-" + Guid.NewGuid().ToString("N"));
        public bool Initialized, SessionClosed;

        public PlmClient() { Directory.CreateDirectory(Path.Combine(Folder, "temp")); }

        public string NewFile(string name)
        {
            string file = Path.Combine(Folder, name);
            File.WriteAllText(file, "x");
            return file;
        }

        public PlmDocument Store(string file, short state)
        {
            PlmDocument d = new PlmDocument { ObjectId = Vault.Count + 100, State = state };
            Vault[file] = d;
            return d;
        }

        // "JalvoVan.Application"
        public PlmRecordList NewRecordList() { return new PlmRecordList(); }
        public void InitializeJalvoVanSession(ref object session) { session = new Session(this); }

        public class Session
        {
            readonly PlmClient plm;
            internal Session(PlmClient plm) { this.plm = plm; }
            public object Engine { get { return new object(); } }
            public Session SmSecurity { get { return this; } }
            public Session ObjectStore { get { return this; } }
            public Session Config { get { return this; } }
            public Session SmViewWindows { get { return this; } }
            public int Count { get { return 0; } }
            public void Close() { plm.SessionClosed = true; }
            public object GetService(string progId)
            {
                if (progId == "SmCad.SmCADInterface") return new CadInterface(plm);
                return progId == "SmGUISrv.SmGUIServices" ? this : null;
            }
            public bool IsOperationAllowedById(int operation, ref short classId, ref int objectId) { return !plm.DeniedOperations.Contains(operation); }
            public PlmDocument RetrieveObject(short classId, int objectId) { return plm.Vault.Values.First(d => d.ObjectId == objectId && d.ClassId == classId); }
            public string ReadValueAsString(string key, string defaultValue) { string v; return plm.Config.TryGetValue(key, out v) ? v : defaultValue; }
        }

        public class CadInterface
        {
            readonly PlmClient plm;
            internal CadInterface(PlmClient plm) { this.plm = plm; }
            public short Initialize(string appName) { plm.Initialized = true; plm.Calls.Add("Initialize " + appName); return 0; }
            public void Terminate() { plm.Initialized = false; }
            public void SetMainWindowHandle(uint handle) { }
            public string GetTemporaryFolder() { return Path.Combine(plm.Folder, "temp"); }

            PlmDocument Find(object recList, out string file)
            {
                file = (string)((PlmRecordList)recList).Value["FILE_NAME", 0];
                PlmDocument d;
                return plm.Vault.TryGetValue(file, out d) ? d : null;
            }

            public short FindObject(object recList, ref int objectId, ref short classId)
            {
                string file; PlmDocument d = Find(recList, out file);
                if (d == null) return 1;
                objectId = d.ObjectId; classId = d.ClassId;
                return 0;
            }

            public short GetObjectState(object recList) { string file; PlmDocument d = Find(recList, out file); return d == null ? (short)-1 : d.State; }

            /// <summary>Puts the file into the vault or updates it, with the list's further columns as its properties.</summary>
            public short Save(object recList)
            {
                string file; PlmDocument d = Find(recList, out file);
                if (d != null && d.State != 0 && d.State != 2) return Log("Save refused", file, 1);
                if (d == null) d = plm.Store(file, 0);
                foreach (var cell in ((PlmRecordList)recList).Rows[0])
                    if (cell.Key != "FILE_NAME" && cell.Key != "OBJECT_ID" && cell.Key != "CLASS_ID") d.Props[cell.Key] = Convert.ToString(cell.Value);
                return Log("Save", file, 0);
            }

            short Move(string operation, object recList, short to, params short[] from)
            {
                string file; PlmDocument d = Find(recList, out file);
                if (d == null || !from.Contains(d.State)) return Log(operation + " refused", file, 1);
                d.State = to;
                ((PlmRecordList)recList).Value["FILE_NAME", 0] = file;
                return Log(operation, file, 0);
            }

            public short CheckIn(object recList) { return Move("CheckIn", recList, 1, 0, 2); }
            public short CheckOut(object recList) { return Move("CheckOut", recList, 2, 1); }
            public short Approve(object recList) { return Move("Approve", recList, 3, 0, 1, 2); }
            public short NewRelease(object recList) { return Move("NewRelease", recList, 2, 3); }
            public short Obsolete(object recList) { return Move("Obsolete", recList, 4, 3); }
            public short Locate(object recList) { return Show("Locate", recList); }
            public short WhereUsed(object recList) { return Show("WhereUsed", recList); }
            short Show(string window, object recList) { string file; PlmDocument d = Find(recList, out file); return Log(window, file, d == null ? (short)1 : (short)0); }

            /// <summary>The search the user runs: every file in the vault that is not obsolete is picked.</summary>
            public short FindObjects(ref object recList)
            {
                plm.Calls.Add("FindObjects " + ((PlmRecordList)recList).Value["QUERY_TYPE", 0]);
                PlmRecordList found = new PlmRecordList();
                foreach (var d in plm.Vault.Where(d => d.Value.State != 4))
                    found.Value["FILE_NAME", found.AddRecord()] = d.Key;
                recList = found;
                return found.RecordCount == 0 ? (short)1 : (short)0;
            }

            short Log(string operation, string file, short result) { plm.Calls.Add(operation + " " + Path.GetFileName(file)); return result; }
        }
    }
}
