/*
 * Declares the creatable COM class for the helper. Its extern InternalCall methods forward to the
 * COM object behind ISmGatewayRawInboundProcessorHelper. The DispIds match that interface, so
 * either way of calling reaches the same implementation.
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
    [Guid("137701AD-80DF-445B-B36F-A6A421CD7988")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SmGatewayInboundProcessorHelperClass : ISmGatewayRawInboundProcessorHelper, SmGatewayInboundProcessorHelper
    {
        /// <summary>
        /// Each call runs in the COM object, and an error result from it surfaces as a managed
        /// exception.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUserId([In, MarshalAs(UnmanagedType.Interface)] SmSession SmSession, [In] int UserID);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CheckRes([In, MarshalAs(UnmanagedType.Interface)] SmRecordList SmRecordList, [In, MarshalAs(UnmanagedType.Interface)] SmSession SmSession);
    }
}
