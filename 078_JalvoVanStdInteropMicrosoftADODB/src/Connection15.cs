/*
 * Declares the first ADODB connection interface for COM import. A caller opens it with a
 * connection string and optional credentials, runs command text or reads schema data as
 * Recordsets, wraps work between BeginTrans and CommitTrans or RollbackTrans, and then closes it.
 * The runtime routes each call to the COM object by its dispatch id.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.Microsoft.ADODB
{
    [Guid("00000515-0000-0010-8000-00AA006D2EA4")]
    [TypeLibType(4176)]
    [DefaultMember("ConnectionString")]
    [ComImport]
    public interface Connection15 : _ADO
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Close();

        /// <summary>
        /// Options defaults to -1, the value the command and connect option enums use for
        /// unspecified; CommandText travels as a BSTR, and RecordsAffected comes back as an out
        /// VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset Execute([In][MarshalAs(UnmanagedType.BStr)] string CommandText, [Optional][MarshalAs(UnmanagedType.Struct)] out object RecordsAffected, [In] int Options = -1);

        /// <summary>
        /// Returns an int produced by the COM object, and each BeginTrans is closed by a
        /// CommitTrans or a RollbackTrans.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int BeginTrans();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void CommitTrans();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void RollbackTrans();

        /// <summary>
        /// All four arguments have defaults: empty strings for the three BSTRs, and Options set to
        /// -1, which is the value of adConnectUnspecified.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Open([MarshalAs(UnmanagedType.BStr)][In] string ConnectionString = "", [In][MarshalAs(UnmanagedType.BStr)] string UserID = "", [In][MarshalAs(UnmanagedType.BStr)] string Password = "", [In] int Options = -1);

        /// <summary>
        /// Schema chooses which schema Recordset comes back, and Restrictions and SchemaID are
        /// optional VARIANTs passed in unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(19)]
        Recordset OpenSchema([In] SchemaEnum Schema, [Optional][MarshalAs(UnmanagedType.Struct)][In] object Restrictions, [Optional][In][MarshalAs(UnmanagedType.Struct)] object SchemaID);
    }
}
