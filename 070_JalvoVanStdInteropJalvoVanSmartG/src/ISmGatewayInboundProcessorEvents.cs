/*
 * Declares the outgoing COM event interface that the inbound processor calls back through, along
 * with one managed delegate type per event. The interface is dispatch-only, so callers reach each
 * event by its DispId. The sink helper implements the interface, and the event provider hands out
 * these delegates when subscribing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor
{
    /// <summary>
    /// COM fixes this interface GUID and its IDispatch-only binding, so the DispIds below must stay
    /// as they are for callbacks to reach the right method.
    /// </summary>
    [Guid("14F8BE60-5F5E-42ED-9C0C-F2DC5254725F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ISmGatewayInboundProcessorEvents
    {
        /// <summary>
        /// Reports a move between two values of SmartGatewayInboundProcessorStateEnum, giving the
        /// old state first and the new state second.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateChange([In] SmartGatewayInboundProcessorStateEnum OldState, [In] SmartGatewayInboundProcessorStateEnum NewState);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnProcessObjectSuccess([In, MarshalAs(UnmanagedType.BStr)] string ObjectIdentity);

        /// <summary>
        /// Carries the object's identity and a description of the failure, both as BSTR strings.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void OnProcessObjectFailure([In, MarshalAs(UnmanagedType.BStr)] string ObjectIdentity, [In, MarshalAs(UnmanagedType.BStr)] string FailureDescription);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnObjectNotMapped([In, MarshalAs(UnmanagedType.BStr)] string ObjectIdentity);
    }

    /// <summary>
    /// These delegates are hidden from COM and match the event method signatures one for one, so
    /// the sink helper can pass its arguments straight through.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISmGatewayInboundProcessorEvents_OnStateChangeEventHandler([In] SmartGatewayInboundProcessorStateEnum OldState, [In] SmartGatewayInboundProcessorStateEnum NewState);

    [ComVisible(false)]
    public delegate void ISmGatewayInboundProcessorEvents_OnProcessObjectSuccessEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ObjectIdentity);

    [ComVisible(false)]
    public delegate void ISmGatewayInboundProcessorEvents_OnProcessObjectFailureEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ObjectIdentity, [In, MarshalAs(UnmanagedType.BStr)] string FailureDescription);

    [ComVisible(false)]
    public delegate void ISmGatewayInboundProcessorEvents_OnObjectNotMappedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ObjectIdentity);
}
