
using Unit = JalvoVan.Std.VC.MetaInfo.Controls.Unit;
using HorizontalAlign = JalvoVan.Std.VC.MetaInfo.Controls.HorizontalAlign;
using VerticalAlign = JalvoVan.Std.VC.MetaInfo.Controls.VerticalAlign;

using System.Drawing;

namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>
    /// Defines the grid view item styles.
    /// </summary>
    public interface IGridItemStyle : ICommonStyle
    {
        /// <summary>
        /// Gets or sets the border color of the grid view column.
        /// </summary>
        Color BorderColor { get; set; }

        /// <summary>
        /// Gets or sets the border width of the grid view column.
        /// </summary>
        Unit BorderWidth { get; set; }

        /// <summary>
        /// Gets or sets the alignment of the cell value horizontally.
        /// </summary>
        HorizontalAlign HorizontalAlign { get; set; }

        /// <summary>
        /// Gets or sets the alignment of the cell value vertically.
        /// </summary>
        VerticalAlign VerticalAlign { get; set; }
    }
}
