/*
 * Declares the dispinterface that the server fires events through. InterfaceType 2 makes it
 * IDispatch-only, so each member is called by its DispId, 1 or 2, and member order does not
 * matter. Both events carry a single TaskList object.
 */
namespace JalvoVan.Std.Interop.JalvoVan.SmCad
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [Guid("6FD2AA90-3A63-11D2-BD22-00104B27975F"), ComImport, TypeLibType((short) 0x1000), InterfaceType((short) 2)]
    public interface ISmCADInterfaceEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnLFCOperation([In, MarshalAs(UnmanagedType.IDispatch)] object TaskList);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnLFCOperationIUnknown([In, MarshalAs(UnmanagedType.IDispatch)] object TaskList);
    }
}
