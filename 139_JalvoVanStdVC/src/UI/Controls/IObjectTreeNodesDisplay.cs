/*
 * Public contract for a tree nodes display that also carries settable object tree data info.
 */
using JalvoVan.Std.VC.Data.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IObjectTreeNodesDisplay : ITreeNodesDisplay
    {
        IObjectTreeDataInfo ObjectTreeDataInfo { get; set; }
    }
}
