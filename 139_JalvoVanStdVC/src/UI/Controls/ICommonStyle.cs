/*
 * Settable control style: fore and back colours, width, height and font.
 */
using System.Drawing;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
    public interface ICommonStyle
    {
        Color ForeColor { get; set; }
        Color BackColor { get; set; }
        Unit Width { get; set; }
        Unit Height { get; set; }
		FontInfo Font { get; set; }
    }
}
