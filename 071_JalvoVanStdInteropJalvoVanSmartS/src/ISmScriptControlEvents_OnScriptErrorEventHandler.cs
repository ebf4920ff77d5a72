/*
 * Handler type for OnScriptError. A handler may overwrite Action, and the new value returns
 * through the sink helper to COM.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    [ComVisible(false)]
    public delegate void ISmScriptControlEvents_OnScriptErrorEventHandler([In, MarshalAs(UnmanagedType.Interface)] ISmScriptErrorInfo ScriptError, [In, Out] ref ScriptErrorActionEnum Action);
}
