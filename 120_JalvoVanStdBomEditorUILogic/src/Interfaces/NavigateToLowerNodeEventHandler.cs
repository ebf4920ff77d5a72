/*
 * Handler receiving the current tree node that navigation to a lower node starts from.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
   public delegate void NavigateToLowerNodeEventHandler(ITreeViewNode currentTreeViewNode);
}
