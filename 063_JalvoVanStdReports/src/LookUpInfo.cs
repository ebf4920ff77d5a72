/*
 * Adapts the shared PLMDB lookup wrapper to this assembly's IInfo, so lookup entries can go
 * through the Info helpers.
 */
using System.Windows.Forms;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Reports.Constants;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Std.Reports
{
	public class LookUpInfo : JalvoVan.Solutions.PLMDB.LookUpInfo, IInfo 
	{
		public LookUpInfo(ISmLookUpObject smLookUpObject)
			: base(smLookUpObject) { }
	}
}
