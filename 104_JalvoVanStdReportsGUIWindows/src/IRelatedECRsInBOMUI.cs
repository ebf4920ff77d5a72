/*
 * Exposes the related ECRs in BOM report to COM through a dual interface, fed the session and
 * record list, reporting status as ErrorCodeEnum.
 */
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	[GuidAttribute("680CB090-A96C-4157-9C65-CFC9F77D162E")]
	[ComVisible(true),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface IRelatedECRsInBOMUI
	{
		ErrorCodeEnum RelatedECRsInBOMReport(ISmSession smSession, ISmRecordList smRecListIn);
	}
}
