/*
 * Handler receiving the selected data nodes as an INode array.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void SelectionChangedEventHandler(INode[] selectedNodes);
}
