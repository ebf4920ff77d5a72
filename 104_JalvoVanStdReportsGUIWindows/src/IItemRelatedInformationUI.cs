/*
 * Declares the COM contract for the item related information report, taking the active session and
 * record list and reporting success through ErrorCodeEnum.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	[GuidAttribute("9D0D6117-1475-40ab-8D3E-41638F3D6BAC")]
	[ComVisible(true),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface IItemRelatedInformationUI
	{
		ErrorCodeEnum ItemRelatedInformationReport(ISmSession smSession, ISmRecordList smRecListIn);
	}
}
