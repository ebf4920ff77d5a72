/*
 * Registers shortcuts against action definitions and executes a shortcut on request.
 */
namespace JalvoVan.Std.Bom.UI.Interfaces
{
    public interface IShortcutManager
    {
        void ExecuteShortcut(IShortcut shortcut);

        void Register(IShortcut shortcut, IActionDefinition actionDefinition);
    }
}
