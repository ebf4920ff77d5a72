/*
 * Parameterless handler for a request to apply default settings.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void SetDefaultRequestEventHandler();
}
