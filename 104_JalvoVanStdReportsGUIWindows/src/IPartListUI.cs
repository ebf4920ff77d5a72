/*
 * Declares the part list report as a COM-visible dual interface taking a session and input record
 * list and returning an ErrorCodeEnum result.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	[GuidAttribute("18A08B6A-7ED2-4500-8C67-3527800C9A2F")]
	[ComVisible(true),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface IPartListUI
	{
		ErrorCodeEnum PartListReport(ISmSession smSession, ISmRecordList smRecListIn);
	}
}
