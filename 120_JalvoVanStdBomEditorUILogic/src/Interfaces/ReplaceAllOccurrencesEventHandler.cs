/*
 * Parameterless handler, so the event it types carries no data beyond firing.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ReplaceAllOccurrencesEventHandler();
}
