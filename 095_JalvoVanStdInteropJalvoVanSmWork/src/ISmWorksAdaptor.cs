/*
 * Declares the managed binding for a COM automation component: the dual interface ISmWorksAdaptor,
 * with a fixed DispId on every member, and the creatable class SmWorksAdaptorClass, whose extern
 * methods the runtime forwards to the underlying COM object. Strings cross the boundary as BSTRs
 * and object parameters as IDispatch pointers, so callers pass host automation objects or
 * COM-visible managed objects. The class also names _ISmWorksAdaptorEvents as its event source,
 * which the event provider in this document subscribes to through connection points. None of these
 * declarations hold state, and all behaviour lives in the COM server.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmWorksLib
{
    /// <summary>
    /// ComImport means the runtime never supplies bodies and binds by this IID. With no
    /// InterfaceType attribute the interface is dual, so early-bound calls go through vtable slots
    /// in declaration order. Reordering, inserting or removing members here shifts every later slot
    /// and makes calls reach the wrong native method.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.Guid("D0B9D85F-1F52-4022-9D33-A5CEEF14B25C")]
    public interface ISmWorksAdaptor
    {
        /// <summary>
        /// DispId 1. The three object parameters are marshalled as IDispatch pointers, so a null
        /// argument arrives as a null pointer and a managed argument is wrapped in a COM-callable
        /// wrapper. Cookie is a 32-bit value passed by value. Members without PreserveSig throw a
        /// failing HRESULT back as an exception rather than returning it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Connect([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ThisSW, [global::System.Runtime.InteropServices.In()] int Cookie, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object SmApplic, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object SmCad);
        /// <summary>
        /// The counterpart to Connect at DispId 2. Neither method keeps a managed-side connected
        /// flag, so the COM server alone accepts or rejects repeated or out-of-order calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Disconnect();
        /// <summary>
        /// nId is passed by value as a 32-bit integer, and its meaning is defined by the server,
        /// not by any code here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InvokeCallback([global::System.Runtime.InteropServices.In()] int nId);
        /// <summary>
        /// The return attribute turns the server's BSTR into a managed string and frees the BSTR. A
        /// null BSTR comes back as null, and a null name is sent as a null BSTR, so null can appear
        /// on either side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string FindDocInDB([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        /// <summary>
        /// The file name is copied into a BSTR for the duration of the call only. In marks it as
        /// one-way, so nothing the server writes to it is copied back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyObjectSpec([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// CopyFileToVault has the same one-way BSTR shape. An empty string and null are different
        /// arguments on the wire: a zero-length BSTR versus a null pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyFileToVault([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// fileDescription is passed in only, as an IDispatch pointer. PublisheDrawing, WhoUsing,
        /// CheckOut, NewRelease and GetFilesFromVault all take just this one parameter and differ
        /// only by DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PublisheDrawing([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object fileDescription);
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WhoUsing([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object fileDescription);
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CheckOut([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object fileDescription);
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NewRelease([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object fileDescription);
        /// <summary>
        /// bool is marshalled here as a VARIANT_BOOL, the default for COM interop, so true travels
        /// as -1 and false as 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowViewReferences([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object selectedComponent, [global::System.Runtime.InteropServices.In()] bool bShowOnlyIfExists);
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetFilesFromVault([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object fileDescription);
        /// <summary>
        /// Both selected values come back as IDispatch pointers wrapped in runtime callable
        /// wrappers, or as null when the server leaves them null. systemFolders is In/Out, so its
        /// value is sent and whatever the server writes overwrites the caller's variable; for
        /// example, false passed in may be true after the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DisplayOpenDialog([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object selectedObjects, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object selectedSatelliteParam, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.Out()] ref bool systemFolders);
        /// <summary>
        /// ShowSaveProgress and HideSaveProgress take no arguments and return nothing. The managed
        /// side does not pair them, so pairing show and hide, for example in try/finally, is up to
        /// the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowSaveProgress();
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HideSaveProgress();
        /// <summary>
        /// Without an In attribute, a by-value string is still in-only by default: operationName is
        /// sent as a BSTR and never copied back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetCurrentOperation([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string operationName);
        /// <summary>
        /// The int is the method's [out, retval] value. The runtime consumes the HRESULT and
        /// returns the server's result, so a failure throws instead of returning an error code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ShowModifiedComponentsUpd();
    }

    /// <summary>
    /// FCanCreate together with ComImport means new SmWorksAdaptorClass() asks COM to create the
    /// object by this CLSID, and it fails with a COMException if the class is not registered.
    /// ClassInterfaceType.None stops the runtime from generating a class interface. The
    /// ComSourceInterfaces string lists the event interface by full name, ending with the double
    /// null that terminates the list.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents\0\0")]
    [global::System.Runtime.InteropServices.Guid("94B78004-67D1-470E-8AE6-9DDF237A9132")]
    public class SmWorksAdaptorClass : global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib.ISmWorksAdaptor, global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib.SmWorksAdaptor, global::JalvoVan.Std.Interop.JalvoVan.SmWorksLib._ISmWorksAdaptorEvents_Event
    {
        /// <summary>
        /// Each class member is virtual extern with InternalCall and repeats the interface's DispId
        /// and marshalling. The runtime routes the call to the COM object, so these attributes must
        /// stay identical to those on ISmWorksAdaptor for calls through the class and through the
        /// interface to behave the same.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Connect([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ThisSW, [global::System.Runtime.InteropServices.In()] int Cookie, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object SmApplic, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object SmCad);
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Disconnect();
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InvokeCallback([global::System.Runtime.InteropServices.In()] int nId);
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string FindDocInDB([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CopyObjectSpec([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CopyFileToVault([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PublisheDrawing([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object fileDescription);
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WhoUsing([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object fileDescription);
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CheckOut([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object fileDescription);
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NewRelease([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object fileDescription);
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowViewReferences([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object selectedComponent, [global::System.Runtime.InteropServices.In()] bool bShowOnlyIfExists);
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFilesFromVault([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object fileDescription);
        /// <summary>
        /// C# requires no initial value for out arguments, so callers can pass uninitialized
        /// variables for selectedObjects and selectedSatelliteParam. Each is assigned when the call
        /// returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DisplayOpenDialog([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object selectedObjects, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object selectedSatelliteParam, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.Out()] ref bool systemFolders);
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowSaveProgress();
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HideSaveProgress();
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetCurrentOperation([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string operationName);
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ShowModifiedComponentsUpd();
    }
}
