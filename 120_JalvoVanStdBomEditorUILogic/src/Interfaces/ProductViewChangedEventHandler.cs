/*
 * Handler receiving the name of the newly selected product view.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ProductViewChangedEventHandler(string newProductView);
}
