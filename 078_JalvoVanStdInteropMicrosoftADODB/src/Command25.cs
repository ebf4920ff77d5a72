/*
 * Extends the first command interface with Cancel and repeats the inherited members with the same
 * dispatch ids, so they reach the same COM members. For a ComImport interface, the order of
 * declaration fixes each member's slot, so these members must keep this order, with Cancel last.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.Microsoft.ADODB
{
    [Guid("0000054E-0000-0010-8000-00AA006D2EA4")]
    [TypeLibType(4304)]
    [DefaultMember("Parameters")]
    [ComImport]
    public interface Command25 : Command15
    {
        /// <summary>
        /// This hides the inherited setter of the same name, and both map to dispatch id 1 on the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [SpecialName]
        void let_ActiveConnection([In][MarshalAs(UnmanagedType.Struct)] object ppvObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset Execute([Optional][MarshalAs(UnmanagedType.Struct)] out object RecordsAffected, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Parameters, [In] int Options = -1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Parameter CreateParameter([Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)][In] string Name, [Optional][DefaultParameterValue(DataTypeEnum.adEmpty)][In] DataTypeEnum Type, [Optional][DefaultParameterValue(ParameterDirectionEnum.adParamInput)][In] ParameterDirectionEnum Direction, [Optional][DefaultParameterValue(0)][In][ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")] int Size, [Optional][MarshalAs(UnmanagedType.Struct)][In] object Value);

        /// <summary>
        /// Cancel is new at this level with dispatch id 10, so it can only be called through this
        /// interface or one derived from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Cancel();
    }
}
