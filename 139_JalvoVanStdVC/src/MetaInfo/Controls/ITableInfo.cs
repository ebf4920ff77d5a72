/*
 * Table metadata: a horizontally aligned container with cell padding, cell spacing and its rows.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface ITableInfo : IControlsContainerInfo, IHorizontalAlign
    {         
        int CellPadding { get; set; }
        int CellSpacing { get; set; }
        ITableRowInfoCollection Rows { get; }
    }
}
