/*
 * Describes a keyboard shortcut as a key code plus combinable modifier flags.
 */
using System;

namespace JalvoVan.Std.Bom.UI.Interfaces
{
    [Flags]
    public enum ShortcutMode
    {
        None = 0, Control = 1, Alt = 2, Shift = 4
    }

    public interface IShortcut
    {
        int Key { get; }
        ShortcutMode Mode { get; }
    }
}
