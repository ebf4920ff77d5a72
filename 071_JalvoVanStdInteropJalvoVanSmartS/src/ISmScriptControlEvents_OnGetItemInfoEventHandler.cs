/*
 * Handler type for OnGetItemInfo. Unknown and TypeInfo are by reference, so values the handler
 * assigns flow back to the COM caller.
 */
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    [ComVisible(false)]
    public delegate void ISmScriptControlEvents_OnGetItemInfoEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] ScriptInfoEnum ReturnMask, [In, Out, MarshalAs(UnmanagedType.IUnknown)] ref object Unknown, [In, Out, MarshalAs(UnmanagedType.IUnknown)] ref object TypeInfo);
}
