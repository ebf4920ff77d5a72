/*
 * Handler signature passing the found tree node plus a flag for sounding an alert.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ItemFoundEventHandler(ITreeViewNode foundTreeViewNode, bool playAlert);
}
