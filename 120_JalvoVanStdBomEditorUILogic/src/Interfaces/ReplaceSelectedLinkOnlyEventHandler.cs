/*
 * Parameterless handler for the choice to replace only the selected link.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ReplaceSelectedLinkOnlyEventHandler();
}
