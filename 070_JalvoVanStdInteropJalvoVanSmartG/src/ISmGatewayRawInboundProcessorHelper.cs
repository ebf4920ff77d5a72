/*
 * Describes a dual COM helper interface whose calls take an application session object. SetUserId
 * passes an integer user ID along with the session. CheckRes passes a record list together with
 * the session. Both are reached by DispId through dispatch, or directly through the vtable.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor
{
    [Guid("BA59D3BD-A137-496E-8473-07C087FBDC98")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface ISmGatewayRawInboundProcessorHelper
    {
        /// <summary>
        /// The session is passed as an interface pointer, and the user ID as a 32-bit integer.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void SetUserId([In, MarshalAs(UnmanagedType.Interface)] SmSession SmSession, [In] int UserID);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void CheckRes([In, MarshalAs(UnmanagedType.Interface)] SmRecordList SmRecordList, [In, MarshalAs(UnmanagedType.Interface)] SmSession SmSession);
    }
}
