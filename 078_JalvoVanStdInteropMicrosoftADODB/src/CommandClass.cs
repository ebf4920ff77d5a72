/*
 * Exposes the COM command coclass to managed code. Because it is a ComImport class with its own
 * Guid, constructing it creates the COM object, and its extern members forward to that object. It
 * has no class interface of its own, so callers work through the interfaces it implements. Its
 * dispatch ids match the ones on the command interfaces, which lets any of them reach the same
 * implementation.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.Microsoft.ADODB
{
    [Guid("00000507-0000-0010-8000-00AA006D2EA4")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(6)]
    [DefaultMember("Parameters")]
    [ComImport]
    public class CommandClass : _Command, Command
    {
        /// <summary>
        /// This is virtual extern with InternalCall, so there is no managed body and the runtime
        /// supplies the call into the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [SpecialName]
        public virtual extern void let_ActiveConnection([In][MarshalAs(UnmanagedType.Struct)] object ppvObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Recordset Execute([Optional][MarshalAs(UnmanagedType.Struct)] out object RecordsAffected, [Optional][MarshalAs(UnmanagedType.Struct)][In] ref object Parameters, [In] int Options = -1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Parameter CreateParameter([Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)][In] string Name, [Optional][DefaultParameterValue(DataTypeEnum.adEmpty)][In] DataTypeEnum Type, [Optional][DefaultParameterValue(ParameterDirectionEnum.adParamInput)][In] ParameterDirectionEnum Direction, [Optional][DefaultParameterValue(0)][ComAliasName("JalvoVan.Std.Interop.Microsoft.ADODB.ADO_LONGPTR")][In] int Size, [Optional][MarshalAs(UnmanagedType.Struct)][In] object Value);

        /// <summary>
        /// Uses dispatch id 10, the same id the extended command interface gives Cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void Cancel();
    }
}
