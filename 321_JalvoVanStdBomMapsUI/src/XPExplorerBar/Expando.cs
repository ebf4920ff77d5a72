// The collapsible explorer-bar panel the mapping editor's side bar is made of (its own control, not shipped).
using System.Windows.Forms;

namespace JalvoVan.Std.Bom.UI.XPExplorerBar
{
    public class Expando : Panel
    {
    }
}
