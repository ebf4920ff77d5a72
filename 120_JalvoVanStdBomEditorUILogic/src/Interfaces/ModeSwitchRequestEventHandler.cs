/*
 * Handler receiving the identifier of the requested mode as a string.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ModeSwitchRequestEventHandler(string modeId);
}
