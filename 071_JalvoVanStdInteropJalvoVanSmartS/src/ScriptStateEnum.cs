/*
 * Script states passed to OnStateChanged, numbered from 0 (ssUninitialized) to 5 (ssClosed) in
 * declaration order.
 */
using System;
using System.Runtime.InteropServices;


namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
    [Guid("C4869567-39F2-46FC-8DBB-D317761570AC")]
    public enum ScriptStateEnum
    {
        ssUninitialized,
        ssInitialized,
        ssStarted,
        ssConnected,
        ssDisconnected,
        ssClosed
    }
}
