// Stand-in for the PLM client (SmUtil COM server): session utilities over the in-memory store and
// vaults kept as folders on disk (the host maps each vault object to a folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Interop.JalvoVan.SmUtil
{
    public enum VaultTypeEnum { VT_WIP = 0, VT_OS = 1 }
    public enum FileModeEnum { SmReadWrite = 0, SmReadOnly = 1 }
    public enum MoveActionEnums { SmWORKDIRECTORY = 1 }

    public interface ISmMiscUtil { bool IsValueEmpty(object value); }

    public class SmMiscUtilClass : ISmMiscUtil
    {
        public bool IsValueEmpty(object value) { return value == null || value is DBNull || (value is string && ((string)value).Length == 0); }
    }

    [Guid("B1E3A2D1-3C88-11D2-BD22-00104B27975F")]
    public interface ISmSessionUtil
    {
        ISmMiscUtil SmMiscUtil { get; }
        SmLogFile LogFile { get; }
        void Init(object session);
        string CurrentSessionPreference(string section, string key);
        bool OperationAllowedOnObjectAndAuthorized(ISmObject smObject, ISmOperation operation, bool showMessage);
        void ExecuteOperationOnObjectTree(ISmObject smObject, ISmOperation operation, bool recursive, object behavior, SmRecordList parameters);
        ISmObject GetObjectByFileIdentityAndComponent(string fileId, string componentName, ISmClassMechanism classMechanism, object reserved);
        ISmObject GetTargetState(ISmOperation operation, bool showMessage);
        string GetObjectStateIcon(ISmObject smObject);
        string GetViewFileName(ISmObject smObject);
        ISmObject GetVaultForObject(VaultTypeEnum vaultType, ISmObject smObject);
        string GetVaultDirectoryForObject(VaultTypeEnum vaultType, ISmObject smObject);
        int FileExists(int vaultObjectId, string directory, string fileName);
        int CopyFileFromVault(int vaultObjectId, string directory, string vaultFileName, string destinationFolder, string fileName);
        int MoveFileToVault(string sourceDirectory, string fileName, int vaultObjectId, string vaultDirectory, string vaultFileName, bool deleteOldFile);
        void CopyObjectFileFromVaultPermission(ISmObject smObject, string fileName, string directory, FileModeEnum mode);
        void AddReferenceToFileCopy(ISmObject smObject, ISmObject copyObject, int action, string directory, string fileName, bool permanent);
    }

    public interface ISmRawSessionUtil { int GetNextObjectId(short classId); }

    [ComImport, Guid("B1E3A2D1-3C88-11D2-BD22-00104B27975F"), CoClass(typeof(SmSessionUtilClass))]
    public interface SmSessionUtil : ISmSessionUtil { }

    /// <summary>
    /// Utilities on one session. A vault is a stored object; VaultFolders gives its folder on disk and
    /// ObjectVaults the vault (by type) that holds each class's files. State icons come from the
    /// state objects' TDM_IMAGE attribute.
    /// </summary>
    public class SmSessionUtilClass : SmSessionUtil, ISmRawSessionUtil
    {
        SmSessionClass session;
        public readonly Dictionary<int, string> VaultFolders = new Dictionary<int, string>();
        public readonly Dictionary<VaultTypeEnum, ISmObject> ObjectVaults = new Dictionary<VaultTypeEnum, ISmObject>();
        public readonly List<Tuple<ISmObject, ISmObject, string, string>> FileCopies = new List<Tuple<ISmObject, ISmObject, string, string>>();
        public ISmMiscUtil SmMiscUtil { get; } = new SmMiscUtilClass();
        public SmLogFile LogFile { get; } = new SmLogFileClass();

        public SmSessionUtilClass() { }
        public SmSessionUtilClass(SmSession session) { Init(session); }
        /// <summary>Binds to the session; the vaults its database declares (Data file) are taken in.</summary>
        public void Init(object session)
        {
            this.session = (SmSessionClass)session;
            if (this.session.DatabaseObject == null) return;
            foreach (Tuple<string, short, int, string> vault in this.session.DatabaseObject.Vaults)
            {
                VaultFolders[vault.Item3] = vault.Item4;
                ObjectVaults[(VaultTypeEnum)Enum.Parse(typeof(VaultTypeEnum), vault.Item1)] = this.session.Store.RetrieveObject(vault.Item2, vault.Item3);
            }
        }

        public string CurrentSessionPreference(string section, string key) { return session.Config.get_Value(section + "\\" + key); }

        public bool OperationAllowedOnObjectAndAuthorized(ISmObject smObject, ISmOperation operation, bool showMessage)
        {
            SmOperationClass op = (SmOperationClass)operation;
            return (op.ClassIds.Count == 0 || op.ClassIds.Contains(smObject.ClassId)) && session.UserMetaInfo.OperationAllowedForObject(smObject, op.Id, showMessage);
        }

        /// <summary>Runs the operation on the object and (recursively) its children; the objects done go to LastOperationResults.</summary>
        public void ExecuteOperationOnObjectTree(ISmObject smObject, ISmOperation operation, bool recursive, object behavior, SmRecordList parameters)
        {
            if (!OperationAllowedOnObjectAndAuthorized(smObject, operation, false))
                throw new COMException("Operation " + operation.Name + " is not allowed on " + smObject.ClassId + "/" + smObject.ObjectId, unchecked((int)0x80004005));
            string directory = parameters != null && parameters.RecordCount > 0 && parameters.Headers.HeaderExists("DIRECTORY") ? parameters.get_ValueAsString("DIRECTORY", 0) : null;
            SmObjectClass o = (SmObjectClass)smObject.Clone();
            o.Retrieve();
            if (directory != null && o.get_Value("FILE_NAME") != null)
            {
                string source = Path.Combine(GetVaultDirectoryForObject(VaultTypeEnum.VT_WIP, o) ?? string.Empty, SmRecordListClass.AsString(o.get_Value("FILE_NAME")));
                if (File.Exists(source))
                {
                    Directory.CreateDirectory(directory);
                    File.Copy(source, Path.Combine(directory, Path.GetFileName(source)), true);
                    o.set_Value("DIRECTORY", directory);
                }
            }
            ((SmRecordListClass)session.LastOperationResults.OwnData).CatSmRecord(o.Data);
            if (!recursive) return;
            ISmCompositeObjects children = smObject.RetrieveChildrenAndLinks(null);
            for (int i = 0; i < children.Count; i++) ExecuteOperationOnObjectTree(children[i].ItemByRole("S"), operation, true, behavior, parameters);
        }

        public ISmObject GetObjectByFileIdentityAndComponent(string fileId, string componentName, ISmClassMechanism classMechanism, object reserved)
        {
            foreach (SmClassClass c in ((SmClassesClass)classMechanism.SupportedClasses).items)
                foreach (SmRecordClass r in session.Store.Table(c.ClassId).Values)
                    if (r.Headers.HeaderExists("TDM_FILE_ID") && r.get_ValueAsString("TDM_FILE_ID") == fileId
                        && (!r.Headers.HeaderExists("TDM_COMPONENT_NAME") || r.get_ValueAsString("TDM_COMPONENT_NAME") == (componentName ?? string.Empty)))
                        return session.Store.ObjectFromData(r, true);
            return null;
        }

        public ISmObject GetTargetState(ISmOperation operation, bool showMessage)
        {
            SmOperationClass op = (SmOperationClass)operation;
            return op == null ? null : session.Store.RetrieveObject(op.TargetStateClassId, op.TargetStateObjectId);
        }

        /// <summary>The icon of the object's state (STATE attribute, a reference to a state object).</summary>
        public string GetObjectStateIcon(ISmObject smObject)
        {
            ISmClassAttribute a = smObject.Attributes.ItemByName("STATE");
            object state = smObject.get_Value("STATE");
            if (a == null || state == null || state is DBNull) return string.Empty;
            ISmObject s = session.Store.RetrieveObject((short)a.ReferencedClassId, SmRecordListClass.AsInt(state));
            return s == null ? string.Empty : SmRecordListClass.AsString(s.get_Value("TDM_IMAGE"));
        }

        public string GetViewFileName(ISmObject smObject) { return SmRecordListClass.AsString(smObject.get_Value("TDM_VIEW_FILE_NAME")); }

        public ISmObject GetVaultForObject(VaultTypeEnum vaultType, ISmObject smObject) { ISmObject v; return ObjectVaults.TryGetValue(vaultType, out v) ? v : null; }

        public string GetVaultDirectoryForObject(VaultTypeEnum vaultType, ISmObject smObject)
        {
            ISmObject vault = GetVaultForObject(vaultType, smObject);
            string folder;
            if (vault == null || !VaultFolders.TryGetValue(vault.ObjectId, out folder)) return null;
            return Path.Combine(folder, SmRecordListClass.AsString(smObject.get_Value("DIRECTORY")));
        }

        string VaultPath(int vaultObjectId, string directory, string fileName)
        {
            string folder;
            if (!VaultFolders.TryGetValue(vaultObjectId, out folder)) return null;
            return Path.Combine(folder, directory ?? string.Empty, fileName);
        }

        /// <summary>0 when the vault holds the file, else 1.</summary>
        public int FileExists(int vaultObjectId, string directory, string fileName)
        {
            string p = VaultPath(vaultObjectId, directory, fileName);
            return p != null && File.Exists(p) ? 0 : 1;
        }

        /// <summary>0 on success, 1 when the vault or the file is missing.</summary>
        public int CopyFileFromVault(int vaultObjectId, string directory, string vaultFileName, string destinationFolder, string fileName)
        {
            string p = VaultPath(vaultObjectId, directory, vaultFileName);
            if (p == null || !File.Exists(p)) return 1;
            Directory.CreateDirectory(destinationFolder);
            File.Copy(p, Path.Combine(destinationFolder, fileName), true);
            return 0;
        }

        /// <summary>Moves the file into the vault under vaultDirectory/vaultFileName; 0 on success.</summary>
        public int MoveFileToVault(string sourceDirectory, string fileName, int vaultObjectId, string vaultDirectory, string vaultFileName, bool deleteOldFile)
        {
            string target = VaultPath(vaultObjectId, vaultDirectory, vaultFileName);
            if (target == null) throw new COMException("Unknown vault " + vaultObjectId, unchecked((int)0x80004005));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (File.Exists(target)) File.Delete(target);
            File.Move(Path.Combine(sourceDirectory, fileName), target);
            return 0;
        }

        public void CopyObjectFileFromVaultPermission(ISmObject smObject, string fileName, string directory, FileModeEnum mode)
        {
            // The vault that holds the object's file (work in progress or released).
            string name = SmRecordListClass.AsString(smObject.get_Value("FILE_NAME"));
            string source = ((VaultTypeEnum[])Enum.GetValues(typeof(VaultTypeEnum))).Select(t => Path.Combine(GetVaultDirectoryForObject(t, smObject) ?? string.Empty, name)).FirstOrDefault(File.Exists) ?? name;
            string target = Path.Combine(directory, fileName);
            Directory.CreateDirectory(directory);
            File.Copy(source, target, true);
            if (mode == FileModeEnum.SmReadOnly) File.SetAttributes(target, File.GetAttributes(target) | FileAttributes.ReadOnly);
        }

        public void AddReferenceToFileCopy(ISmObject smObject, ISmObject copyObject, int action, string directory, string fileName, bool permanent)
        {
            FileCopies.Add(Tuple.Create(smObject, copyObject, directory, fileName));
        }

        /// <summary>The next object id of the session's database.</summary>
        public int GetNextObjectId(short classId)
        {
            SmDatabaseClass db = session.DatabaseObject;
            if (db == null) return ++session.Store.lastObjectId;
            lock (db)
            {
                session.Store.lastObjectId = db.LastObjectId = Math.Max(db.LastObjectId, session.Store.lastObjectId) + 1;
                if (db.CounterFile != null)
                {
                    System.Xml.Linq.XDocument data = System.Xml.Linq.XDocument.Load(db.CounterFile);
                    data.Root.SetAttributeValue("LastObjectId", db.LastObjectId);
                    data.Save(db.CounterFile);
                }
                return db.LastObjectId;
            }
        }
    }
}
