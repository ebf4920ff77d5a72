/*
 * Declares the creatable COM class for the inbound processor. Each extern InternalCall method
 * forwards to the matching method of the underlying COM object. ComSourceInterfaces names the
 * events interface as this class's event source, and subscriptions reach it through
 * ISmGatewayInboundProcessorEvents_Event, which the event provider implements over connection
 * points.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor
{
    [Guid("7752E2E2-16FF-4A48-8526-9662E649D05B")]
    [ComSourceInterfaces("JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor.ISmGatewayInboundProcessorEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SmGatewayInboundProcessorClass : ISmGatewayInboundProcessorRaw, SmGatewayInboundProcessor, ISmGatewayInboundProcessorEvents_Event
    {
        /// <summary>
        /// The DispIds match ISmGatewayInboundProcessorRaw, so dispatch calls and interface calls
        /// reach the same COM methods.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object GatewayLog, [In, MarshalAs(UnmanagedType.IUnknown)] object GatewayMonitor);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartProcessing();

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ProcessObject([In, MarshalAs(UnmanagedType.Interface)] ISmGatewayObjectRaw GatewayObject);

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FinishProcessing();
    }
}
