// Stand-in for the PLM client: its CAD interface service (ProgId "SmCad.SmCADInterface", 069's ISmCADInterface), which a
// host registers in session.Services. Documents are objects of the file-managed class the host names, found by the path in
// the record list's FILE_NAME (their FILE_NAME and DIRECTORY attributes). Their life-cycle state is in the STATE attribute:
// 0 new, 1 checked in, 2 checked out, 3 released, 4 obsolete (GetObjectState gives -1 for a file the vault does not hold).
// Windows it opens (Locate, WhereUsed, the files explorer) join the GUI services' view windows; the search window answers
// with the objects the host put in Picked beforehand.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmCad;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace SmCadInterfaceServer
{
    public class SmCADInterfaceServer : ISmCADInterface
    {
        readonly SmSessionClass session;
        readonly short documentClassId;
        public string TemporaryFolder, WorkFolder, ApplicationName;
        public uint MainWindowHandle { get; private set; }
        public readonly List<ISmObject> Picked = new List<ISmObject>();

        public SmCADInterfaceServer(SmSession session, short documentClassId)
        {
            this.session = (SmSessionClass)session;
            this.documentClassId = documentClassId;
        }

        /// <summary>0 when the session is logged on.</summary>
        public short Initialize(string AppName)
        {
            if (!session.UserLoggedOn) return 1;
            ApplicationName = AppName;
            return 0;
        }
        public void Terminate() { ApplicationName = null; }
        public void SetMainWindowHandle(uint WindowHandle) { MainWindowHandle = WindowHandle; }
        public string GetTemporaryFolder() { return TemporaryFolder; }
        public string GetDefaultWorkFolder() { return WorkFolder; }

        ISmObject Find(object RecList)
        {
            string file = ((SmRecordListClass)RecList).get_ValueAsString("FILE_NAME", 0);
            ISmQuery q = session.ObjectStore.NewQuery();
            q.QueryDefinition.Roles.Add(documentClassId, "F");
            q.QueryDefinition.Where.Add(string.Empty, "FILE_NAME", "=", Path.GetFileName(file), false, "F");
            q.QueryDefinition.Where.Add("AND", "DIRECTORY", "=", Path.GetDirectoryName(file), false, "F");
            q.Run();
            if (q.RecordCount == 0) return null;
            ISmObject o = session.ObjectStore.RetrieveObject(q.QueryResult.get_ValueAsSmallInt("CLASS_ID", 0), q.QueryResult.get_ValueAsInteger("OBJECT_ID", 0));
            o.AddAllAttributes();
            return o;
        }

        static short State(ISmObject o) { return o == null ? (short)-1 : o.Data.get_ValueAsSmallInt("STATE"); }

        public short FindObject(object RecList, out int ObjectId, out short ClassId)
        {
            ISmObject o = Find(RecList);
            ObjectId = o == null ? 0 : o.ObjectId;
            ClassId = o == null ? (short)0 : o.ClassId;
            return o == null ? (short)1 : (short)0;
        }

        public short GetObjectState(object RecList) { return State(Find(RecList)); }

        /// <summary>Puts a new file into the vault, or updates one that is new or checked out, with the list's further columns as attribute values
        /// (except STATE and DIRECTORY, which the vault sets itself).</summary>
        public short Save(object RecList)
        {
            ISmObject o = Find(RecList);
            if (o != null && State(o) != 0 && State(o) != 2) return 1;
            SmRecordListClass list = (SmRecordListClass)RecList;
            if (o == null)
            {
                string file = list.get_ValueAsString("FILE_NAME", 0);
                o = session.ObjectStore.NewObject(documentClassId);
                o.set_Value("FILE_NAME", Path.GetFileName(file));
                o.set_Value("DIRECTORY", Path.GetDirectoryName(file));
                o.set_Value("STATE", (short)0);
                o.InsertEx(session.ObjectStore.DefaultBehavior);
            }
            for (int i = 0; i < list.HeaderCount; i++)
            {
                string name = list.Headers.ItemByIndex(i).Name;
                if (Array.IndexOf(new[] { "FILE_NAME", "DIRECTORY", "STATE", "OBJECT_ID", "CLASS_ID" }, name) < 0) o.set_Value(name, list.get_Value(name, 0));
            }
            o.UpdateEx(session.ObjectStore.DefaultBehavior);
            return 0;
        }

        short Move(object RecList, short to, params short[] from)
        {
            ISmObject o = Find(RecList);
            if (o == null || !from.Contains(State(o))) return 1;
            o.set_Value("STATE", to);
            o.UpdateEx(session.ObjectStore.DefaultBehavior);
            return 0;
        }

        public short CheckIn(object RecList) { return Move(RecList, 1, 0, 2); }
        public short CheckOut(object RecList) { return Move(RecList, 2, 1); }
        public short Approve(object RecList) { return Move(RecList, 3, 0, 1, 2); }
        public short NewRelease(object RecList) { return Move(RecList, 2, 3); }
        public short Obsolete(object RecList) { return Move(RecList, 4, 3); }
        public short Locate(object RecList) { return Show("Locate", Find(RecList)); }
        public short WhereUsed(object RecList) { return Show("Where Used", Find(RecList)); }

        short Show(string window, ISmObject o)
        {
            if (o == null) return 1;
            OpenWindow(window + " " + o.Data.get_ValueAsString("FILE_NAME"));
            return 0;
        }

        void OpenWindow(string caption)
        {
            SmGUIServicesClass gui = session.GetService("SmGUISrv.SmGUIServices") as SmGUIServicesClass;
            if (gui != null) gui.SmViewWindows.Open(caption);
        }

        /// <summary>The search window: the list is filled with the paths of the objects the user picks.</summary>
        public short FindObjects(object RecList)
        {
            SmRecordListClass list = (SmRecordListClass)RecList;
            list.ClearValues();
            list.AddHeader("FILE_NAME", 255, SmDataTypesEnum.SM_DT_STRING);
            foreach (ISmObject o in Picked)
            {
                o.AddAttributes("FILE_NAME;DIRECTORY");
                list.set_Value("FILE_NAME", list.AddRecord(), Path.Combine(o.Data.get_ValueAsString("DIRECTORY"), o.Data.get_ValueAsString("FILE_NAME")));
            }
            return list.RecordCount == 0 ? (short)1 : (short)0;
        }

        /// <summary>The integration's GUI store: opens the files explorer of an application.</summary>
        public object IntegrationGUIStore { get { return this; } }
        public void OpenFilesExplorer(string applicationName) { OpenWindow("Files Explorer " + applicationName); }

        static NotSupportedException NotCalled() { return new NotSupportedException("Not held by the PLM client stand-in"); }
        void ISmService.Init(SmSession Session) { throw NotCalled(); }
        bool ISmService.IsEnabled(SmSession Session, out object Reason) { throw NotCalled(); }
        void ISmService.LogIn() { throw NotCalled(); }
        void ISmService.LogOff() { throw NotCalled(); }
        void ISmService.Close() { throw NotCalled(); }
        short ISmCADInterface.TreeLinks(object ParRecList, object CompRecList) { throw NotCalled(); }
        short ISmCADInterface.GeneralLinks(object RecList, object AttRecList) { throw NotCalled(); }
        short ISmCADInterface.GetTreeLinks(object ParRecList, object CompRecList) { throw NotCalled(); }
        short ISmCADInterface.GetGeneralLinks(object RecList, object AttRecList) { throw NotCalled(); }
        short ISmCADInterface.CompareTreeLinks(object ParRecList, object CompRecList) { throw NotCalled(); }
        short ISmCADInterface.CompareGeneralLinks(object RecList, object AttRecList, object FileTypeRecList) { throw NotCalled(); }
        short ISmCADInterface.Register(object RecList) { throw NotCalled(); }
        short ISmCADInterface.ShowJalvoVan() { throw NotCalled(); }
        short ISmCADInterface.GetProject(out int ProjectObjId, out short ProjectClassId) { throw NotCalled(); }
        short ISmCADInterface.GetParent(out int ParentObjId, out short ParentClassId) { throw NotCalled(); }
        short ISmCADInterface.SetProjectById(int ProjectObjId, short ProjectClassId) { throw NotCalled(); }
        short ISmCADInterface.SetParentById(int ParentObjId, short ParentClassId) { throw NotCalled(); }
        short ISmCADInterface.CopyFile(int ObjectId, short ClassId, out object FullPath) { throw NotCalled(); }
        short ISmCADInterface.CheckOutForEdit(int ObjectId, short ClassId) { throw NotCalled(); }
        short ISmCADInterface.OdmaSave(object RecList, ref short ShowDlg, short Force) { throw NotCalled(); }
        void ISmCADInterface.ApplUpdateProperties(object RecList, object TaskList, int CloseDocuments) { throw NotCalled(); }
        short ISmCADInterface.UserLogin(string AppName, string UserName, string Password) { throw NotCalled(); }
        void ISmCADInterface.BeginSaveOperation() { throw NotCalled(); }
        void ISmCADInterface.EndSaveOperation() { throw NotCalled(); }
        short ISmCADInterface.InvokeScript(string Command) { throw NotCalled(); }
        short ISmCADInterface.InvokeScriptWithList(object SmRecList, string Command) { throw NotCalled(); }
        short ISmCADInterface.GetChildrenWithCopies(short ClassId, int ObjId, object SelectAttributeList, object ChildrenList) { throw NotCalled(); }
        short ISmCADInterface.UpdateLinks(object FileDescription, object References, object LinkBehaviors) { throw NotCalled(); }
        short ISmCADInterface.GetLinkedObjects(object FileDescription, object IntegrationsBehaviors, object SelectAttributeList, object AttFilesDescription) { throw NotCalled(); }
        short ISmCADInterface.SaveObjectsAndLinks(object FileDescription, object References, object LinkBehaviors) { throw NotCalled(); }
        bool ISmCADInterface.IsOperationAllowed(object FileDescription, CadInterfaceOperationEnum Operation) { throw NotCalled(); }
        bool ISmCADInterface.IsLinkAllowed(string Path, string PathOfReferenced) { throw NotCalled(); }
        short ISmCADInterface.TransferOwnership(object FileDescription) { throw NotCalled(); }
        short ISmCADInterface.FindFile(int ObjectId, short ClassId, out string FullPath) { throw NotCalled(); }
        void ISmCADInterface.BeginRefreshOperation() { throw NotCalled(); }
        void ISmCADInterface.EndRefreshOperation() { throw NotCalled(); }
        short ISmCADInterface.SaveObjectsAndLinksWithInstances(object FileDescription, object References, object LinkBehaviors, object Instances) { throw NotCalled(); }
        short ISmCADInterface.UpdateLinksWithInstances(object FileDescription, object References, object LinkBehaviors, object Instances) { throw NotCalled(); }
        short ISmCADInterface.GetInstances(object FileDescription, object References, object LinkBehaviors, ref object Instances) { throw NotCalled(); }
        short ISmCADInterface.UpdateFileIdByFullPath(string FullPath, string NewFileId) { throw NotCalled(); }
        void ISmCADInterface.SaveSatelliteObjects(object satellites, string behavior) { throw NotCalled(); }
        short ISmCADInterface.FileCatalogRegsiterFile(string FullPath) { throw NotCalled(); }
        short ISmCADInterface.IsFileExistsInFileCatalog(string FullPath) { throw NotCalled(); }
        short ISmCADInterface.FileCatalogSetState(string FullPath, bool StateEditable) { throw NotCalled(); }
        object ISmCADInterface.RetrieveSatelliteObjects(object workObject, object setClass) { throw NotCalled(); }
        object ISmCADInterface.GetSatelliteClassByCLB(short ClassId, int clbId) { throw NotCalled(); }
    }
}
