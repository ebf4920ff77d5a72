/*
 * Declares the IDispatch-only event source interface, whose single event OnSTSave has DispId 1,
 * and the parameterless delegate type that managed handlers use for it.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmWorksLib
{
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ISmWorksAdaptorEvents_OnSTSaveEventHandler();

    /// <summary>
    /// Calls into this interface go through IDispatch::Invoke by DispId, so the DispId, not the
    /// member order, must match what the source fires.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.Guid("C3B63806-9F75-40E6-961F-3BDBC9E3B88A")]
    public interface _ISmWorksAdaptorEvents
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnSTSave();
    }
}
