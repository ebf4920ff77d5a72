/*
 * Values for OnGetItemInfo's ReturnMask: siIUnknown is 1 and siITypeInfo is 2.
 */
using System;
using System.Runtime.InteropServices;


namespace JalvoVan.Std.Interop.JalvoVan.SmartScriptingHost
{
	[Guid("5C5C07C1-2A43-4596-B33C-040EE423A8B3")]
	public enum ScriptInfoEnum
	{
		siIUnknown = 1,
		siITypeInfo
	}
}
