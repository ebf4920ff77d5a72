/*
 * Gives three styles for showing a lifecycle dialog: None, Simple and Advanced. The demote action
 * shows a dialog for any style except None.
 */
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Bom.Editor.JalvoVan.Actions
{
	public enum LifeCycleDialogStyle
	{
		None = 0,
		Simple = 1,
		Advanced = 2
	};
}
