/*
 * Describes the dual COM interface for driving the inbound processor. It takes two IUnknown
 * collaborators at initialization, has start and finish calls with no arguments, and passes each
 * gateway object over as an interface pointer. Dispatch callers must use the DispIds listed here.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor
{
    [Guid("784DD97C-EA2B-4971-B972-1EDDB9116BAF")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ISmGatewayInboundProcessorRaw
    {
        /// <summary>
        /// Both arguments are marshaled as IUnknown, so any COM object can be passed, and the
        /// processor does the typing on its side.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object GatewayLog, [In, MarshalAs(UnmanagedType.IUnknown)] object GatewayMonitor);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void StartProcessing();

        /// <summary>
        /// The gateway object is passed as a COM interface pointer, not as a copy of its data.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessObject([In, MarshalAs(UnmanagedType.Interface)] ISmGatewayObjectRaw GatewayObject);

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void FinishProcessing();
    }
}
