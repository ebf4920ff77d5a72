/*
 * Defines the dual COM interface for the multi-level BOM report, with a fixed GUID that COM
 * clients bind to, driven by session and record list.
 */
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	[GuidAttribute("2E0AC8D9-9303-4b5f-B63E-C4E11D095D57")]
	[ComVisible(true),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface IMultiLevelBOMReportUI
	{
		ErrorCodeEnum MultiLevelBOMReport(ISmSession smSession, ISmRecordList smRecListIn);
	}
}
