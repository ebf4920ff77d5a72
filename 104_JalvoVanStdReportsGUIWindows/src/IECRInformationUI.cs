/*
 * Defines the COM-visible ECR information report contract, with a fixed GUID that COM clients bind
 * to, taking a session and record list.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	[ComVisible(true),
	GuidAttribute("B8C25FB5-9A20-461d-85E8-3379127B8859"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface IECRInformationUI
	{
		ErrorCodeEnum ECRInformationReport(ISmSession smSession, ISmRecordList smRecListIn);
	}
}
