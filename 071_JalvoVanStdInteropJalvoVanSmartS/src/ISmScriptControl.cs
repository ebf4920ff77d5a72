/*
 * Declares the COM interface managed code uses to drive the script control. None of its methods
 * have a body: the runtime forwards each call to the COM object and matches it by DispId, so each
 * DispId here must stay equal to the one the server and SmScriptControlClass use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    [ComImport, Guid("5AB874EE-1A10-42C7-9CE7-E84DCFD0918E"), TypeLibType((short)4160)]
    public interface ISmScriptControl
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void ExecuteStatement([In, MarshalAs(UnmanagedType.BStr)] string Statement);
        /// <summary>
        /// AObject is marshaled as IDispatch, so the object must be reachable through COM dispatch;
        /// Name travels as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void AddObject([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.IDispatch)] object AObject, [In] bool AddMembers);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        void ClearNamedObjects();
    }
}
