/*
 * This is the handler type for the OnLFCOperation event; it receives the server's TaskList object.
 */
namespace JalvoVan.Std.Interop.JalvoVan.SmCad
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void ISmCADInterfaceEvents_OnLFCOperationEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object TaskList);
}
