/*
 * Handler receiving an array of link attribute change arguments in one call.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void LinksAttributesChangedEventHandler(LinkAttributeChangedEventArgs[] links);
}
