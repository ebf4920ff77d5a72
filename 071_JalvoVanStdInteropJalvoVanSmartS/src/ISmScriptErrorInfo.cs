/*
 * Declares the read-only COM interface that describes a script error and is passed to
 * OnScriptError handlers. Each member is a property getter dispatched by its DispId, from 1 to 10.
 * Strings arrive as BSTRs and are converted to managed strings, and the numeric fields come back
 * as plain ints.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    /// <summary>
    /// TypeLibType 0x1040 combines FDual (0x40) and FDispatchable (0x1000), so the interface can be
    /// called through both its vtable and IDispatch.
    /// </summary>
    [ComImport, TypeLibType((short)0x1040), Guid("3AB7B573-5083-4DD8-BB59-829192B02253")]
    public interface ISmScriptErrorInfo
    {
        /// <summary>
        /// The DispId on the property and the one on its getter are the same number, and the COM
        /// object is reached through it.
        /// </summary>
        [DispId(1)]
        int Code { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [DispId(2)]
        int SCode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }
        [DispId(3)]
        string Source { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string HelpFile { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(6)]
        int HelpContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }
        [DispId(7)]
        int SourceContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; }
        /// <summary>
        /// LineNumber, CharacterPosition and SourceContext are plain ints passed through as the
        /// server reports them; no base or range is applied here.
        /// </summary>
        [DispId(8)]
        int LineNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; }
        [DispId(9)]
        int CharacterPosition { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] get; }
        [DispId(10)]
        string SourceLineText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
