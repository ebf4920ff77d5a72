/*
 * Handler type for OnScriptTerminate, receiving the result marshaled from a VARIANT plus an
 * EXCEPINFO.
 */
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.stdole2;


namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
	[ComVisible(false)]
	public delegate void ISmScriptControlEvents_OnScriptTerminateEventHandler([In, MarshalAs(UnmanagedType.Struct)] object Result, [In] EXCEPINFO ExcepInfo);
}
