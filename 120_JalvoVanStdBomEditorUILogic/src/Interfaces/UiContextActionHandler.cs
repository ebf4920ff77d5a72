/*
 * Parameterless handler for a context action in the user interface.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void UiContextActionEventHandler();
}
