/*
 * Declares the outgoing event interface the script control calls back on. InterfaceType 2 makes it
 * dispatch-only, so the COM object invokes each method by its DispId and not by vtable slot.
 * Managed code does not call these methods itself: ISmScriptControlEvents_SinkHelper implements
 * them, and the event provider advises that helper on the connection point found with this
 * interface's Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.stdole2;

namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    [ComImport, TypeLibType((short)0x1000), Guid("35929333-5AF4-42AC-883B-79C8DD898302"), InterfaceType((short)2)]
    public interface ISmScriptControlEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void OnStateChanged([In] ScriptStateEnum ScriptState);
        /// <summary>
        /// Action is in/out, so a value written by the handler goes back to the COM caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void OnScriptError([In, MarshalAs(UnmanagedType.Interface)] ISmScriptErrorInfo ScriptError, [In, Out] ref ScriptErrorActionEnum Action);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void OnScriptTerminate([In, MarshalAs(UnmanagedType.Struct)] object Result, [In] EXCEPINFO ExcepInfo);
        /// <summary>
        /// ReturnMask carries a ScriptInfoEnum value alongside the two in/out IUnknown slots, which
        /// a handler may assign for the caller to read back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void OnGetItemInfo([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] ScriptInfoEnum ReturnMask, [In, Out, MarshalAs(UnmanagedType.IUnknown)] ref object Unknown, [In, Out, MarshalAs(UnmanagedType.IUnknown)] ref object TypeInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void OnEnterScript();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void OnLeaveScript();
    }
}
