/*
 * Values a handler can write back into OnScriptError's Action: seaAbort 0, seaDebug 1, seaContinue
 * 2.
 */
using System;
using System.Runtime.InteropServices;


namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
	[Guid("843AED52-E864-4368-B965-81DF40129EDB")]
	public enum ScriptErrorActionEnum
	{
		seaAbort,
		seaDebug,
		seaContinue
	}
}
