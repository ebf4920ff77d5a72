/*
 * Delegate type for handlers of the script control's argument-less OnEnterScript event.
 */
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    [ComVisible(false)]
    public delegate void ISmScriptControlEvents_OnEnterScriptEventHandler();
}
