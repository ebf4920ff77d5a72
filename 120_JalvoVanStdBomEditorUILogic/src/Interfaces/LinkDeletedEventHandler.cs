/*
 * Handler signature that receives the deleted ILink as its one argument.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void LinkDeletedEventHandler(ILink deletedLink);
}
