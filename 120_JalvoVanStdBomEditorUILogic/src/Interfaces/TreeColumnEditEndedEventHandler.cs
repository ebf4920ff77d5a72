/*
 * Parameterless handler signalling that a tree column edit has ended.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void TreeColumnEditEndedEventHandler();
}
