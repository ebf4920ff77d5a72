/*
 * Declares the first ADODB command interface as a COM import, so the runtime sends each call to
 * the COM object instead of running managed code. A caller sets the active connection, can create
 * parameters, and then calls Execute to get a Recordset back.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.Microsoft.ADODB
{
    [Guid("00000508-0000-0010-8000-00AA006D2EA4")]
    [TypeLibType(4304)]
    [DefaultMember("Parameters")]
    [ComImport]
    public interface Command15 : _ADO
    {
        /// <summary>
        /// This is a property put by value, and its argument is marshalled as a VARIANT, so any
        /// boxed value fits here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [SpecialName]
        void let_ActiveConnection([In][MarshalAs(UnmanagedType.Struct)] object ppvObject);

        /// <summary>
        /// Options defaults to -1, which is the same value as adCmdUnspecified; RecordsAffected is
        /// filled in by the call, and Parameters is passed by reference as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        Recordset Execute([Optional][MarshalAs(UnmanagedType.Struct)] out object RecordsAffected, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Parameters, [In] int Options = -1);

        /// <summary>
        /// If every argument is omitted, the parameter gets an empty name, type adEmpty, direction
        /// adParamInput and size 0; Value travels as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(6)]
        Parameter CreateParameter([Optional][DefaultParameterValue("")][In][MarshalAs(UnmanagedType.BStr)] string Name, [Optional][DefaultParameterValue(DataTypeEnum.adEmpty)][In] DataTypeEnum Type, [Optional][DefaultParameterValue(ParameterDirectionEnum.adParamInput)][In] ParameterDirectionEnum Direction, [Optional][DefaultParameterValue(0)][In][ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")] int Size, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Value);
    }
}
