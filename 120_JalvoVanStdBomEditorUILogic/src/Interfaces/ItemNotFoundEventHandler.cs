/*
 * Handler signature carrying only a boolean alert flag, with no node argument.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ItemNotFoundEventHandler(bool playAlert);
}
