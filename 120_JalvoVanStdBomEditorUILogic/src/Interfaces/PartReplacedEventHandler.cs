/*
 * Handler receiving both the previous link and the link that replaces it.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void PartReplacedEventHandler(ILink oldLink, ILink newLink);
}
