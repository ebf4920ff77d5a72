/*
 * Binds the COM connection coclass to managed code. Creating an instance creates the COM object
 * through the class Guid, and each extern member forwards to it by the dispatch id shown.
 * ComSourceInterfaces names the connection event interface, and implementing its _Event
 * counterpart lets managed handlers subscribe to events raised by the COM object. The class adds
 * Cancel, with dispatch id 21, to the members of the first connection interface.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.Microsoft.ADODB
{
    [Guid("00000514-0000-0010-8000-00AA006D2EA4")]
    [DefaultMember("ConnectionString")]
    [ComImport]
    [TypeLibType(6)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("JalvoVan.Std.Interop.Microsoft.ADODB.ConnectionEvents\0\0")]
    public class ConnectionClass : _Connection, Connection, ConnectionEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Close();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Recordset Execute([In][MarshalAs(UnmanagedType.BStr)] string CommandText, [Optional][MarshalAs(UnmanagedType.Struct)] out object RecordsAffected, [In] int Options = -1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int BeginTrans();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void CommitTrans();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void RollbackTrans();

        /// <summary>
        /// The defaults match the first connection interface, so an omitted argument gives the same
        /// values whether the call is bound to the class or to that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void Open([MarshalAs(UnmanagedType.BStr)][In] string ConnectionString = "", [In][MarshalAs(UnmanagedType.BStr)] string UserID = "", [MarshalAs(UnmanagedType.BStr)][In] string Password = "", [In] int Options = -1);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Recordset OpenSchema([In] SchemaEnum Schema, [Optional][MarshalAs(UnmanagedType.Struct)][In] object Restrictions, [Optional][MarshalAs(UnmanagedType.Struct)][In] object SchemaID);

        /// <summary>
        /// Uses dispatch id 21, while the command's Cancel uses 10; dispatch ids are scoped to
        /// their own interface, so the two do not clash.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cancel();
    }
}
