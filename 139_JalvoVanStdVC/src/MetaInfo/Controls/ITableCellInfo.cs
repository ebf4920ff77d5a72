/*
 * Table cell metadata: a container with horizontal and vertical alignment, plus column and row
 * spans.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface ITableCellInfo : IControlsContainerInfo, IHorizontalAlign, IVerticalAlign
    {
        int ColumnSpan { get; set; }
        int RowSpan { get; set; }
    }
}
