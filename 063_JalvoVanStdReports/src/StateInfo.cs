/*
 * Adapts the shared PLMDB state wrapper to this assembly's IInfo, so state entries can go through
 * the Info helpers.
 */
using System.Windows.Forms;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Reports.Constants;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Std.Reports
{
    public class StateInfo : JalvoVan.Solutions.PLMDB.StateInfo, IInfo 
	{
		public StateInfo(ISmObject smStateObject)
			: base(smStateObject) { }
	}
}
