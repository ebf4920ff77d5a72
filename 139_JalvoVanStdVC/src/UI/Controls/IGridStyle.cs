using Color = System.Drawing.Color;
using BorderStyle = JalvoVan.Std.VC.MetaInfo.Controls.BorderStyle;

namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>
    /// Defines the grid control styles.
    /// </summary>
    public interface IGridStyle : IStyle, ICommonStyle
    {
        /// <summary>Gets the style of the grid items.</summary>
        IGridItemStyle ItemStyle { get; }

        /// <summary>Gets the style of the grid alternating items.</summary>
        IGridItemStyle AlternatingItemStyle { get; }

        /// <summary>Gets the style of the grid selected items.</summary>
        IGridItemStyle SelectedItemStyle { get; }

        /// <summary>Gets the style of the grid header.</summary>
        IGridItemStyle HeaderStyle { get; }

        /// <summary>Gets the style of the grid pager.</summary>
        IPagerStyle PagerStyle { get; }
    }
}
