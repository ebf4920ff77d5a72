/*
 * This is the handler type for OnLFCOperationIUnknown; it has the same signature, with TaskList
 * passed as an IDispatch object.
 */
namespace JalvoVan.Std.Interop.JalvoVan.SmCad
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void ISmCADInterfaceEvents_OnLFCOperationIUnknownEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object TaskList);
}
