/*
 * Handler receiving the IShortcut instance that was invoked.
 */
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ShortcutInvokeEventHandler(IShortcut shortcut);
}
