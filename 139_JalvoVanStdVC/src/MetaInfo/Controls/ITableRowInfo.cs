/*
 * Table row metadata: a container with both alignments that holds its cells.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface ITableRowInfo : IControlsContainerInfo, IHorizontalAlign, IVerticalAlign
    {
        ITableCellInfoCollection Cells { get; }
    }
}
