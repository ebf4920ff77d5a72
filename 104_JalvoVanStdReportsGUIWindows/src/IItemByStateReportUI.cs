/*
 * Declares the item-by-state report as a dual interface, usable early-bound or through IDispatch,
 * returning an ErrorCodeEnum built from session and records.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	[Guid("1C9F0E9F-5E8B-400c-9727-2C4BFE3EB4E3")] 
	[ComVisible(true),	
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface IItemByStateReportUI
	{
		ErrorCodeEnum ItemByStateReport(ISmSession smSession, ISmRecordList smRecListIn);
	}
}
