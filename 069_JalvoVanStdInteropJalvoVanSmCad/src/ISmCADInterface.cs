/*
 * Declares the COM interface that managed code uses to call the SmCAD server directly, with no
 * managed method bodies. Most members take record lists or descriptions as IDispatch objects and
 * return the server's short result unchanged. A few members pass values back through out or ref
 * parameters. Objects are addressed throughout by an int object id paired with a short class id.
 * Begin and End calls are separate members, and nothing here ties each pair together.
 */
namespace JalvoVan.Std.Interop.JalvoVan.SmCad
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// ComImport makes the runtime back this interface with the COM object that has this GUID, and
    /// TypeLibType 0x10c0 combines FDual, FNonExtensible and FDispatchable. With no InterfaceType
    /// attribute the interface is treated as dual, so the order of the members below fixes the
    /// vtable slot each call uses. Inserting, removing or reordering a member sends calls to the
    /// wrong server method; the DispId numbers matter only to late-bound IDispatch callers.
    /// </summary>
    [ComImport, Guid("6FD2AA8E-3A63-11D2-BD22-00104B27975F"), TypeLibType((short) 0x10c0)]
    public interface ISmCADInterface
    {
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime means the runtime forwards the call to the COM
        /// object. None of these members sets PreserveSig, so a failing HRESULT is thrown as a .NET
        /// exception rather than returned. AppName is marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        short Initialize([MarshalAs(UnmanagedType.BStr)] string AppName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Terminate();
        /// <summary>
        /// Arguments marked UnmanagedType.IDispatch cross as IDispatch pointers, so each must be a
        /// COM object or a COM-visible managed object. Only a reference is passed, so any change
        /// the server makes to these lists is visible to the caller after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        short TreeLinks([MarshalAs(UnmanagedType.IDispatch)] object ParRecList, [MarshalAs(UnmanagedType.IDispatch)] object CompRecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        short GeneralLinks([MarshalAs(UnmanagedType.IDispatch)] object RecList, [MarshalAs(UnmanagedType.IDispatch)] object AttRecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        short GetTreeLinks([MarshalAs(UnmanagedType.IDispatch)] object ParRecList, [MarshalAs(UnmanagedType.IDispatch)] object CompRecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        short GetGeneralLinks([MarshalAs(UnmanagedType.IDispatch)] object RecList, [MarshalAs(UnmanagedType.IDispatch)] object AttRecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        short CompareTreeLinks([MarshalAs(UnmanagedType.IDispatch)] object ParRecList, [MarshalAs(UnmanagedType.IDispatch)] object CompRecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        short CompareGeneralLinks([MarshalAs(UnmanagedType.IDispatch)] object RecList, [MarshalAs(UnmanagedType.IDispatch)] object AttRecList, [MarshalAs(UnmanagedType.IDispatch)] object FileTypeRecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        short Save([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        short Register([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        short CheckOut([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        short CheckIn([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(16)]
        short Approve([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(17)]
        short NewRelease([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(18)]
        short Obsolete([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(19)]
        short ShowJalvoVan();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        short Locate([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        /// <summary>
        /// ObjectId and ClassId are out-only: whatever the caller's variables held is not sent, and
        /// they receive the int and short that the server writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(21)]
        short FindObject([MarshalAs(UnmanagedType.IDispatch)] object RecList, out int ObjectId, out short ClassId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)]
        short GetObjectState([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(23)]
        short GetProject(out int ProjectObjId, out short ProjectClassId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(24)]
        short GetParent(out int ParentObjId, out short ParentClassId);
        /// <summary>
        /// The setters take the same int object id and short class id pair, in the same order, that
        /// GetProject and GetParent hand out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
        short SetProjectById(int ProjectObjId, short ProjectClassId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(26)]
        short SetParentById(int ParentObjId, short ParentClassId);
        /// <summary>
        /// FullPath is an out VARIANT (UnmanagedType.Struct), so it arrives as a boxed object whose
        /// runtime type depends on what the server stores. FindFile instead returns its path as a
        /// typed BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(27)]
        short CopyFile(int ObjectId, short ClassId, [MarshalAs(UnmanagedType.Struct)] out object FullPath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(28)]
        short CheckOutForEdit(int ObjectId, short ClassId);
        /// <summary>
        /// The handle crosses as a 32-bit unsigned integer, so an IntPtr window handle has to be
        /// converted to uint before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(29)]
        void SetMainWindowHandle(uint WindowHandle);
        /// <summary>
        /// From here on, DispIds are written in hex or decimal: 0x20 is 32, following 29, then 40
        /// is followed by 0x2a (42), and 50 by 0x33 (51). They must match the server's type library
        /// for late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        short WhereUsed([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        /// <summary>
        /// ShowDlg is an [In, Out] ref: the caller's value is sent, and the server's value replaces
        /// it on return, so a variable must be passed. Force is in-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        short OdmaSave([MarshalAs(UnmanagedType.IDispatch)] object RecList, [In, Out] ref short ShowDlg, short Force);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        void ApplUpdateProperties([MarshalAs(UnmanagedType.IDispatch)] object RecList, [MarshalAs(UnmanagedType.IDispatch)] object TaskList, int CloseDocuments);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        short UserLogin([MarshalAs(UnmanagedType.BStr)] string AppName, [MarshalAs(UnmanagedType.BStr)] string UserName, [MarshalAs(UnmanagedType.BStr)] string Password);
        /// <summary>
        /// Nothing in this interface pairs BeginSaveOperation with EndSaveOperation. A caller that
        /// brackets work should call EndSaveOperation in a finally block, so the pair stays matched
        /// when a call in between throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)]
        void BeginSaveOperation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25)]
        void EndSaveOperation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        short InvokeScript([MarshalAs(UnmanagedType.BStr)] string Command);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
        short InvokeScriptWithList([MarshalAs(UnmanagedType.IDispatch)] object SmRecList, [MarshalAs(UnmanagedType.BStr)] string Command);
        /// <summary>
        /// Here the class id comes before the object id, the reverse of the other methods that take
        /// the pair. The [In] marks only restate the default direction for by-value arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)]
        short GetChildrenWithCopies([In] short ClassId, [In] int ObjId, [In, MarshalAs(UnmanagedType.IDispatch)] object SelectAttributeList, [In, MarshalAs(UnmanagedType.IDispatch)] object ChildrenList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2c)]
        short UpdateLinks([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object References, [MarshalAs(UnmanagedType.IDispatch)] object LinkBehaviors);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2d)]
        short GetLinkedObjects([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object IntegrationsBehaviors, [MarshalAs(UnmanagedType.IDispatch)] object SelectAttributeList, [MarshalAs(UnmanagedType.IDispatch)] object AttFilesDescription);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2e)]
        short SaveObjectsAndLinks([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object References, [MarshalAs(UnmanagedType.IDispatch)] object LinkBehaviors);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        short FindObjects([MarshalAs(UnmanagedType.IDispatch)] object RecList);
        /// <summary>
        /// The BSTR result is converted to a managed string, and there is no status code, so a
        /// failure shows only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x30)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultWorkFolder();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x31)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemporaryFolder();
        /// <summary>
        /// A bool result with no MarshalAs is marshaled as VARIANT_BOOL in a COM interface. The
        /// enum argument crosses as its integer value; ComAliasName only records the type library
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        bool IsOperationAllowed([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [ComAliasName("JalvoVan.Std.Interop.JalvoVan.SmCad.CadInterfaceOperationEnum")] CadInterfaceOperationEnum Operation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        bool IsLinkAllowed([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.BStr)] string PathOfReferenced);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        short TransferOwnership([MarshalAs(UnmanagedType.IDispatch)] object FileDescription);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        short FindFile(int ObjectId, short ClassId, [MarshalAs(UnmanagedType.BStr)] out string FullPath);
        /// <summary>
        /// BeginRefreshOperation and EndRefreshOperation follow the same bracketing as the save
        /// pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        void BeginRefreshOperation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        void EndRefreshOperation();
        /// <summary>
        /// The WithInstances variants take the same first three arguments as SaveObjectsAndLinks
        /// and UpdateLinks, plus an Instances object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)]
        short SaveObjectsAndLinksWithInstances([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object References, [MarshalAs(UnmanagedType.IDispatch)] object LinkBehaviors, [MarshalAs(UnmanagedType.IDispatch)] object Instances);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a)]
        short UpdateLinksWithInstances([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object References, [MarshalAs(UnmanagedType.IDispatch)] object LinkBehaviors, [MarshalAs(UnmanagedType.IDispatch)] object Instances);
        /// <summary>
        /// Instances is an [In, Out] ref IDispatch, so the server can replace the reference. Read
        /// the variable after the call, not a copy taken before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
        short GetInstances([MarshalAs(UnmanagedType.IDispatch)] object FileDescription, [MarshalAs(UnmanagedType.IDispatch)] object References, [MarshalAs(UnmanagedType.IDispatch)] object LinkBehaviors, [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object Instances);
        /// <summary>
        /// behavior is passed as a BSTR rather than an enum. The method returns void, so only an
        /// exception signals failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)]
        void SaveSatelliteObjects([MarshalAs(UnmanagedType.IDispatch)] object satellites, [MarshalAs(UnmanagedType.BStr)] string behavior);
        /// <summary>
        /// The returned IDispatch is wrapped by the runtime and typed as object, so callers cast it
        /// or use late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object RetrieveSatelliteObjects([MarshalAs(UnmanagedType.IDispatch)] object workObject, [MarshalAs(UnmanagedType.IDispatch)] object setClass);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x42)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetSatelliteClassByCLB(short ClassId, int clbId);
    }
}
