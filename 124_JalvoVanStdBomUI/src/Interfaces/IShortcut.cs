using System;

namespace JalvoVan.Std.Bom.UI.Interfaces
{
    [Flags]
    public enum ShortcutMode
    {
        None, Control, Alt, Shift
    }

    /// <summary>
    /// A key code combined with modifier flags.
    /// </summary>
    public interface IShortcut
    {
        int Key { get; }
        ShortcutMode Mode { get; }
    }
}
