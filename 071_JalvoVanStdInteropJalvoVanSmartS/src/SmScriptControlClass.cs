/*
 * Declares the COM-imported coclass, so instances are created from its class Guid. Its extern
 * methods carry the same DispIds as ISmScriptControl, and the runtime forwards each call to the
 * COM object. ComSourceInterfaces names ISmScriptControlEvents as the event interface this class
 * raises.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    /// <summary>
    /// The string lists source interface names separated by nul characters, and the trailing double
    /// \0 ends the list.
    /// </summary>
    [Guid("797F246A-4284-41B4-B5A9-C3CEE38A069C"), TypeLibType((short)2), ClassInterface((short)0), ComSourceInterfaces("JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost.ISmScriptControlEvents\0\0")]
    [ComImport]
    public class SmScriptControlClass : ISmScriptControl, SmScriptControl, ISmScriptControlEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        public virtual extern void ExecuteStatement([In, MarshalAs(UnmanagedType.BStr)] string Statement);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(12)]
        public virtual extern void AddObject([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.IDispatch)] object AObject, [In] bool AddMembers);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(13)]
        public virtual extern void Reset();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(14)]
        public virtual extern void ClearNamedObjects();
    }
}
