/*
 * Handler receiving the name of the newly selected attribute.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void SelectedAttributeChangedEventHandler(string selectedAttributeName);
}
