/*
 * Exposes the item history report to COM as a dual interface, keyed by a fixed GUID and fed a
 * session and input record list.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	[Guid("43469562-94C4-47e2-9065-E18049C81371")] 
	[ComVisible(true),	
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface IItemHistoryUI
	{
		ErrorCodeEnum ItemHistoryReport(ISmSession smSession, ISmRecordList smRecListIn);
	}
}
