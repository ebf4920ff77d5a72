/*
 * Handler signature that receives the single ILink that was added.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void LinkAddedEventHandler(ILink link);
}
