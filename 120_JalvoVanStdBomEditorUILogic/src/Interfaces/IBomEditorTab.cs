/*
 * Extends ITab with access to the Windows Forms TabPage behind it.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IBomEditorTab : ITab
	{
		System.Windows.Forms.TabPage TabPage{ get; }
	}
}
