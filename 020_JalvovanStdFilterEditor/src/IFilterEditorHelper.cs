/*
 * Defines a COM-visible dual interface, callable through both IDispatch and its vtable, whose
 * implementer receives a session, a superclass and a filter record list through Init and then
 * shows an editor.
 */
using System;

using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

using JalvoVan.Std.Filters.UI;
using JalvoVan.Std.Filters;
using JalvoVan.Std.Nls;

namespace Jalvovan.Std.FilterEditor
{
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("814E3CC1-C561-4e45-A669-572366D51CBA")]
	public interface IFilterEditorHelper
	{
		void Init(ISmSession smSession, ISmClass superClass, ISmRecordList filterRecordList);

		bool ShowEditor();
	}
}
