/*
 * Declares the dual COM interface for the drawing list report, which takes the session and input
 * record list and returns an ErrorCodeEnum status.
 */
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;

namespace JalvoVan.Std.Reports.GUI.Windows
{
	[ComVisible(true),
	GuidAttribute("EF858868-374C-4e4e-9674-2B8853412248"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface IDrawingListUI
	{
		ErrorCodeEnum DrawingListReport(ISmSession smSession, ISmRecordList smRecListIn);
	}
}
