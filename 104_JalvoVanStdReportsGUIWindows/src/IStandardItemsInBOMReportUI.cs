/*
 * Declares the standard items in BOM report as a dual COM interface with a fixed GUID, taking
 * session and record list inputs.
 */
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	[GuidAttribute("BDD39DEE-8DAA-4c1b-A280-0E102C250BDC")]
	[ComVisible(true),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface IStandardItemsInBOMReportUI
	{
		ErrorCodeEnum StandardItemsInBOMReport(ISmSession smSession, ISmRecordList smRecListIn);
	}
}
