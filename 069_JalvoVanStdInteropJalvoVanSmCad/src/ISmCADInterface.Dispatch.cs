/*
 * Declares a COM automation contract for a CAD integration service, and a managed class that
 * stands in for the COM object implementing it. Calls on the interface are late-bound: each method
 * is found by its DispId and sent through IDispatch, so the numbers, not the names or their order,
 * tie a managed call to a server routine. The class holds no fields. Every extern InternalCall
 * member forwards straight to the COM object created from the class Guid, so any state the calls
 * share lives in that server. Most operations return a 16-bit status that the wrapper passes back
 * without reading it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmCad{
    /// <summary>
    /// InterfaceIsIDispatch means no vtable slots are used. Adding or reordering members leaves
    /// existing calls unchanged, but changing a DispId or a parameter's marshaled type breaks them.
    /// It also inherits the service contract from the SmApplic namespace.
    /// </summary>
    [Guid("fcf0e78c-3a74-11d2-bd22-00104b27975f")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISmCADInterface : global::JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmService {
        /// <summary>
        /// Sends the application name as a BSTR and returns the server's I2 status unread.
        /// Terminate under DispId 2 is its counterpart. The wrapper keeps no flag between the two,
        /// so nothing here stops a call before Initialize or after Terminate.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.I2)]
        short Initialize(
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string AppName
                      );
        
        [DispId(2)]
        void Terminate();
        
        /// <summary>
        /// Both lists are marshaled as IDispatch pointers. Each argument must therefore be a
        /// COM-visible object that exposes IDispatch, and a null argument goes across as a null
        /// pointer.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.I2)]
        short TreeLinks(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object ParRecList, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object CompRecList
                      );
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.I2)]
        short GeneralLinks(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object AttRecList
                      );
        
        /// <summary>
        /// Same two-list shape as TreeLinks under another DispId. The lists are [In] references
        /// only, so any result has to come back through the list objects themselves, since no new
        /// reference is returned.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.I2)]
        short GetTreeLinks(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object ParRecList, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object CompRecList
                      );
        
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.I2)]
        short GetGeneralLinks(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object AttRecList
                      );
        
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.I2)]
        short CompareTreeLinks(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object ParRecList, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object CompRecList
                      );
        
        /// <summary>
        /// Adds a third list after the pair that GetGeneralLinks takes. Dispatch arguments are
        /// matched by position here, so the three must stay in this order.
        /// </summary>
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.I2)]
        short CompareGeneralLinks(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object AttRecList, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object FileTypeRecList
                      );
        
        /// <summary>
        /// The single record list is the whole input, and only the I2 status comes back.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.I2)]
        short Save(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        /// <summary>
        /// Register, CheckOut, CheckIn, Approve, NewRelease and Obsolete share this one-list shape,
        /// under DispIds 13 to 18. The DispId alone decides which server routine runs for a given
        /// list.
        /// </summary>
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.I2)]
        short Register(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.I2)]
        short CheckOut(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.I2)]
        short CheckIn(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.I2)]
        short Approve(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.I2)]
        short NewRelease(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.I2)]
        short Obsolete(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        /// <summary>
        /// Takes no arguments and returns only a status.
        /// </summary>
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.I2)]
        short ShowJalvoVan();
        
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.I2)]
        short Locate(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        /// <summary>
        /// Reports the match through two out values: a 32-bit object id and a 16-bit class id.
        /// GetProject, SetProjectById, CopyFile, CheckOutForEdit and FindFile use the same
        /// int/short pair, in the same order, to name an object.
        /// </summary>
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.I2)]
        short FindObject(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList, 
                      out int ObjectId, 
                      out short ClassId
                      );
        
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.I2)]
        short GetObjectState(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        /// <summary>
        /// Reads an id pair back through out parameters. SetProjectById under DispId 25 takes such
        /// a pair in, and GetParent and SetParentById do the same for the parent.
        /// </summary>
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.I2)]
        short GetProject(
                      out int ProjectObjId, 
                      out short ProjectClassId
                      );
        
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.I2)]
        short GetParent(
                      out int ParentObjId, 
                      out short ParentClassId
                      );
        
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.I2)]
        short SetProjectById(
                      int ProjectObjId, 
                      short ProjectClassId
                      );
        
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.I2)]
        short SetParentById(
                      int ParentObjId, 
                      short ParentClassId
                      );
        
        /// <summary>
        /// FullPath comes back as a VARIANT (UnmanagedType.Struct) boxed into object, so the caller
        /// has to check its runtime type before using it. FindFile, by contrast, hands the path
        /// back directly as a BSTR string.
        /// </summary>
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.I2)]
        short CopyFile(
                      int ObjectId, 
                      short ClassId, 
                      [MarshalAs(UnmanagedType.Struct)]
                      out object FullPath
                      );
        
        /// <summary>
        /// Names the object by its id pair directly instead of through a record list.
        /// </summary>
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.I2)]
        short CheckOutForEdit(
                      int ObjectId, 
                      short ClassId
                      );
        
        /// <summary>
        /// The handle travels as an unsigned 32-bit value, so a handle held as IntPtr has to be
        /// converted to uint before the call.
        /// </summary>
        [DispId(29)]
        void SetMainWindowHandle(
                      uint WindowHandle
                      );
        
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.I2)]
        short WhereUsed(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        /// <summary>
        /// ShowDlg is in/out. The caller's value is sent, and the server's value is copied back
        /// into the same variable after the call, so read it again afterwards. Force is passed by
        /// value only.
        /// </summary>
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.I2)]
        short OdmaSave(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList, 
                      [In, Out]
                      ref short ShowDlg, 
                      short Force
                      );
        
        /// <summary>
        /// Returns nothing. CloseDocuments is a plain 32-bit integer rather than a bool, so callers
        /// pass a number.
        /// </summary>
        [DispId(34)]
        void ApplUpdateProperties(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object TaskList, 
                      int CloseDocuments
                      );
        
        /// <summary>
        /// All three strings are marshaled as BSTRs, and a null managed string becomes a null BSTR.
        /// </summary>
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.I2)]
        short UserLogin(
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string AppName, 
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string UserName, 
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string Password
                      );
        
        /// <summary>
        /// BeginSaveOperation and EndSaveOperation take and return nothing. The wrapper keeps no
        /// counter between them, so nothing here matches a Begin with its End or detects an End
        /// without a Begin.
        /// </summary>
        [DispId(36)]
        void BeginSaveOperation();
        
        [DispId(37)]
        void EndSaveOperation();
        
        /// <summary>
        /// Sends a single command string as a BSTR. InvokeScriptWithList under DispId 42 sends a
        /// command together with a record list, with the list first.
        /// </summary>
        [DispId(40)]
        [return: MarshalAs(UnmanagedType.I2)]
        short InvokeScript(
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string Command
                      );
        
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.I2)]
        short InvokeScriptWithList(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object SmRecList, 
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string Command
                      );
        
        /// <summary>
        /// Unlike the other id-pair methods, this one takes the class id first and the object id
        /// second. All four arguments are [In], so any children found can only come back through
        /// the ChildrenList object itself.
        /// </summary>
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.I2)]
        short GetChildrenWithCopies(
                      [In]
                      short ClassId, 
                      [In]
                      int ObjId, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object SelectAttributeList, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object ChildrenList
                      );
        
        /// <summary>
        /// SaveObjectsAndLinks under DispId 46 takes the same three arguments in this order. The
        /// WithInstances variants under DispIds 57 and 58 append a fourth Instances list at the
        /// end.
        /// </summary>
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.I2)]
        short UpdateLinks(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object FileDescription, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object References, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object LinkBehaviors
                      );
        
        /// <summary>
        /// Four IDispatch inputs and only a status back, so any output has to be carried by the
        /// objects that were passed in.
        /// </summary>
        [DispId(45)]
        [return: MarshalAs(UnmanagedType.I2)]
        short GetLinkedObjects(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object FileDescription, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object IntegrationsBehaviors, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object SelectAttributeList, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object AttFilesDescription
                      );
        
        [DispId(46)]
        [return: MarshalAs(UnmanagedType.I2)]
        short SaveObjectsAndLinks(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object FileDescription, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object References, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object LinkBehaviors
                      );
        
        [DispId(47)]
        [return: MarshalAs(UnmanagedType.I2)]
        short FindObjects(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object RecList
                      );
        
        /// <summary>
        /// Returns a BSTR converted to a managed string. A null BSTR arrives as null, so check the
        /// result before using it as a path; GetTemporaryFolder behaves the same way.
        /// </summary>
        [DispId(48)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultWorkFolder();
        
        [DispId(49)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemporaryFolder();
        
        /// <summary>
        /// The operation is one CadInterfaceOperationEnum value sent as its integer, for example
        /// cioCheckIn as 3. The bool result uses the COM default marshaling for interface methods,
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(50)]
        bool IsOperationAllowed(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object FileDescription, 
                      CadInterfaceOperationEnum Operation
                      );
        
        /// <summary>
        /// Both paths are sent as BSTRs. The answer is a bool, not an I2 status.
        /// </summary>
        [DispId(51)]
        bool IsLinkAllowed(
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string Path, 
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string PathOfReferenced
                      );
        
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.I2)]
        short TransferOwnership(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object FileDescription
                      );
        
        /// <summary>
        /// Names the object by the same id pair as CopyFile, but FullPath arrives as a BSTR out
        /// string rather than a VARIANT.
        /// </summary>
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.I2)]
        short FindFile(
                      int ObjectId, 
                      short ClassId, 
                      [MarshalAs(UnmanagedType.BStr)]
                      out string FullPath
                      );
        
        /// <summary>
        /// BeginRefreshOperation and EndRefreshOperation under DispIds 55 and 56 form a second
        /// bracket pair. Like the save pair, the wrapper keeps no state linking them.
        /// </summary>
        [DispId(55)]
        void BeginRefreshOperation();
        
        [DispId(56)]
        void EndRefreshOperation();
        
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.I2)]
        short SaveObjectsAndLinksWithInstances(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object FileDescription, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object References, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object LinkBehaviors, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object Instances
                      );
        
        [DispId(58)]
        [return: MarshalAs(UnmanagedType.I2)]
        short UpdateLinksWithInstances(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object FileDescription, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object References, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object LinkBehaviors, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object Instances
                      );
        
        /// <summary>
        /// Instances is in/out. The server can hand back a different IDispatch object from the one
        /// passed, so callers must use the variable's value after the call, not the object they
        /// supplied.
        /// </summary>
        [DispId(59)]
        [return: MarshalAs(UnmanagedType.I2)]
        short GetInstances(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object FileDescription, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object References, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object LinkBehaviors, 
                      [In, Out, MarshalAs(UnmanagedType.IDispatch)]
                      ref object Instances
                      );
        
        /// <summary>
        /// DispIds 60, 62, 63 and 64 are declared on ISmCADInterfaceRaw as well. The class
        /// implements each of them once, so a single extern method answers both interfaces.
        /// </summary>
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.I2)]
        short UpdateFileIdByFullPath(
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string FullPath, 
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string NewFileId
                      );
        
        /// <summary>
        /// Returns nothing. The behavior is passed as a free-form BSTR string rather than as an
        /// enum.
        /// </summary>
        [DispId(61)]
        void SaveSatelliteObjects(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object satellites, 
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string behavior
                      );
        
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.I2)]
        short FileCatalogRegsiterFile(
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string FullPath
                      );
        
        [DispId(63)]
        [return: MarshalAs(UnmanagedType.I2)]
        short IsFileExistsInFileCatalog(
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string FullPath
                      );
        
        /// <summary>
        /// StateEditable is a bool, so it travels with the default VARIANT_BOOL marshaling for COM
        /// interface methods.
        /// </summary>
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.I2)]
        short FileCatalogSetState(
                      [In, MarshalAs(UnmanagedType.BStr)] 
                      string FullPath, 
                      [In]
                      bool StateEditable
                      );
        
        /// <summary>
        /// The result is an IDispatch pointer that arrives as a runtime COM object. It can be cast
        /// to a known interface or used late-bound.
        /// </summary>
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object RetrieveSatelliteObjects(
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object workObject, 
                      [In, MarshalAs(UnmanagedType.IDispatch)] 
                      object setClass
                      );
        
        /// <summary>
        /// Like GetChildrenWithCopies, this takes the 16-bit class id before the 32-bit number.
        /// </summary>
        [DispId(66)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetSatelliteClassByCLB(
                      short ClassId, 
                      int clbId
                      );
        }
    
    /// <summary>
    /// ComImport with FCanCreate lets new SmCADInterfaceClass() create the server object from the
    /// class Guid. ComSourceInterfaces names the event interface as a double-null-terminated list,
    /// so the runtime can connect handlers added through ISmCADInterfaceEvents_Event to the
    /// server's events.
    /// </summary>
    [ComImport]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("JalvoVan.Std.Interop.JalvoVan.SmCad.ISmCADInterfaceEvents\0\0")]
    [Guid("6FD2AA8F-3A63-11D2-BD22-00104B27975F")]
    public class SmCADInterfaceClass : ISmCADInterface, SmCADInterface, 
        ISmCADInterfaceEvents_Event, ISmCADInterfaceRaw, global::JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmService {

        /// <summary>
        /// These members have no managed body. The runtime routes each call to the wrapped COM
        /// object through the interface being implemented, and a failing HRESULT is raised as an
        /// exception rather than returned as the short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern short Initialize([MarshalAs(UnmanagedType.BStr)] string AppName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Terminate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern short TreeLinks([MarshalAs(UnmanagedType.IDispatch)] object ParRecList, [MarshalAs(UnmanagedType.IDispatch)] object CompRecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern short GeneralLinks([MarshalAs(UnmanagedType.IDispatch)] object RecList, [MarshalAs(UnmanagedType.IDispatch)] object AttRecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern short GetTreeLinks([MarshalAs(UnmanagedType.IDispatch)] object ParRecList, [MarshalAs(UnmanagedType.IDispatch)] object CompRecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern short GetGeneralLinks([MarshalAs(UnmanagedType.IDispatch)] object RecList, [MarshalAs(UnmanagedType.IDispatch)] object AttRecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern short CompareTreeLinks([MarshalAs(UnmanagedType.IDispatch)] object ParRecList, [MarshalAs(UnmanagedType.IDispatch)] object CompRecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern short CompareGeneralLinks([MarshalAs(UnmanagedType.IDispatch)] object RecList, [MarshalAs(UnmanagedType.IDispatch)] object AttRecList, [MarshalAs(UnmanagedType.IDispatch)] object FileTypeRecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern short Save([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern short Register([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern short CheckOut([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern short CheckIn([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern short Approve([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern short NewRelease([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern short Obsolete([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern short ShowJalvoVan();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern short Locate([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern short FindObject([MarshalAs(UnmanagedType.IDispatch)] object RecList, out int ObjectId, out short ClassId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern short GetObjectState([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern short GetProject(out int ProjectObjId, out short ProjectClassId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern short GetParent(out int ParentObjId, out short ParentClassId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern short SetProjectById(int ProjectObjId, short ProjectClassId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern short SetParentById(int ParentObjId, short ParentClassId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern short CopyFile(int ObjectId, short ClassId, [MarshalAs(UnmanagedType.Struct)] out object FullPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern short CheckOutForEdit(int ObjectId, short ClassId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void SetMainWindowHandle(uint WindowHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern short WhereUsed([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        /// <summary>
        /// The [In] [Out] pair matches the interface declaration, so the server's ShowDlg value is
        /// copied back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern short OdmaSave([MarshalAs(UnmanagedType.IDispatch)] object RecList, [In] [Out] ref short ShowDlg, short Force);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void ApplUpdateProperties([MarshalAs(UnmanagedType.IDispatch)] object RecList, [MarshalAs(UnmanagedType.IDispatch)] object TaskList, int CloseDocuments);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern short UserLogin([MarshalAs(UnmanagedType.BStr)] string AppName, [MarshalAs(UnmanagedType.BStr)] string UserName, [MarshalAs(UnmanagedType.BStr)] string Password);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void BeginSaveOperation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void EndSaveOperation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern short InvokeScript([MarshalAs(UnmanagedType.BStr)] string Command);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern short InvokeScriptWithList([MarshalAs(UnmanagedType.IDispatch)] object SmRecList, [MarshalAs(UnmanagedType.BStr)] string Command);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern short GetChildrenWithCopies([In] short ClassId, [In] int ObjId, [In] [MarshalAs(UnmanagedType.IDispatch)] object SelectAttributeList, [In] [MarshalAs(UnmanagedType.IDispatch)] object ChildrenList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern short UpdateLinks([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object References, [MarshalAs(UnmanagedType.IDispatch)] object LinkBehaviors);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern short GetLinkedObjects([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object IntegrationsBehaviors, [MarshalAs(UnmanagedType.IDispatch)] object SelectAttributeList, [MarshalAs(UnmanagedType.IDispatch)] object AttFilesDescription);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern short SaveObjectsAndLinks([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object References, [MarshalAs(UnmanagedType.IDispatch)] object LinkBehaviors);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern short FindObjects([MarshalAs(UnmanagedType.IDispatch)] object RecList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDefaultWorkFolder();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTemporaryFolder();

        /// <summary>
        /// ComAliasName records the enum's full type name on the parameter. The value itself still
        /// travels as its underlying integer, for example cioObsolete as 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern bool IsOperationAllowed([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [ComAliasName("JalvoVan.Std.Interop.JalvoVan.SmCad.CadInterfaceOperationEnum")] CadInterfaceOperationEnum Operation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern bool IsLinkAllowed([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.BStr)] string PathOfReferenced);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern short TransferOwnership([MarshalAs(UnmanagedType.IDispatch)] object FileDescription);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern short FindFile(int ObjectId, short ClassId, [MarshalAs(UnmanagedType.BStr)] out string FullPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern void BeginRefreshOperation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern void EndRefreshOperation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern short SaveObjectsAndLinksWithInstances([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object References, [MarshalAs(UnmanagedType.IDispatch)] object LinkBehaviors, [MarshalAs(UnmanagedType.IDispatch)] object Instances);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern short UpdateLinksWithInstances([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object References, [MarshalAs(UnmanagedType.IDispatch)] object LinkBehaviors, [MarshalAs(UnmanagedType.IDispatch)] object Instances);

        /// <summary>
        /// Instances carries [In] [Out] here as well, so the reference written back by the server
        /// replaces the caller's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern short GetInstances([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object References, [MarshalAs(UnmanagedType.IDispatch)] object LinkBehaviors, [In] [Out] [MarshalAs(UnmanagedType.IDispatch)] ref object Instances);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern void SaveSatelliteObjects([MarshalAs(UnmanagedType.IDispatch)] object satellites, [MarshalAs(UnmanagedType.BStr)] string behavior);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object RetrieveSatelliteObjects([MarshalAs(UnmanagedType.IDispatch)] object workObject, [MarshalAs(UnmanagedType.IDispatch)] object setClass);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetSatelliteClassByCLB(short ClassId, int clbId);

        /// <summary>
        /// These four carry no DispId on the class. Calls arrive through ISmCADInterface or
        /// ISmCADInterfaceRaw, which supply DispIds 60, 62, 63 and 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short UpdateFileIdByFullPath([In] [MarshalAs(UnmanagedType.BStr)] string FullPath, [In] [MarshalAs(UnmanagedType.BStr)] string NewFileId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short FileCatalogRegsiterFile([In] [MarshalAs(UnmanagedType.BStr)] string FullPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short IsFileExistsInFileCatalog([In] [MarshalAs(UnmanagedType.BStr)] string FullPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern short FileCatalogSetState([In] [MarshalAs(UnmanagedType.BStr)] string FullPath, [In] bool StateEditable);

        /// <summary>
        /// Init to IsEnabled carry no DispId. The session is passed as a plain COM interface
        /// pointer (UnmanagedType.Interface) rather than as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In] [MarshalAs(UnmanagedType.Interface)] global::JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession Session);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LogOff();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LogIn();

        /// <summary>
        /// Reason comes back as a VARIANT boxed into object, so its runtime type must be checked.
        /// It is separate from the bool that IsEnabled returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsEnabled([In] [MarshalAs(UnmanagedType.Interface)] global::JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession Session, [MarshalAs(UnmanagedType.Struct)] out object Reason);
    }
}
