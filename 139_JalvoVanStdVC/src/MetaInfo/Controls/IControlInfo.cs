/*
 * Settable metadata shared by described controls: identifier, colours, width and height, tab
 * order, font, tooltip and visibility.
 */
using System.Drawing;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IControlInfo
    {
        string ID { get; set; }
        Color ForeColor { get; set; }
        Color BackColor { get; set; }
        Unit Width { get; set; }
        Unit Height { get; set; }
		/// <summary>
		/// TabIndex is a short, so tab order is limited to the 16-bit signed range.
		/// </summary>
		short TabIndex { get; set; }
        FontInfo Font { get; set; }
        string ToolTip { get; set; }
        bool Visible { get; set; }
    }
}
