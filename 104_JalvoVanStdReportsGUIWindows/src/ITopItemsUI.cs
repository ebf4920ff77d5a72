/*
 * Declares the dual COM contract that TopItemsReportUI implements, taking the session and input
 * record list and returning an ErrorCodeEnum status.
 */
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	[ComVisible(true),
	GuidAttribute("BBD9DFA5-B79A-4a4d-AF4F-ED1655140B5D"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface ITopItemsUI
	{
		ErrorCodeEnum TopItemsReport(ISmSession smSession, ISmRecordList smRecListIn);
	}
}
