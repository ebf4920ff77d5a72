/*
 * Handler receiving drag-and-drop details wrapped in a single OuterDropEventArgs object.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void OuterDragDropEventHandler(OuterDropEventArgs e);
}
