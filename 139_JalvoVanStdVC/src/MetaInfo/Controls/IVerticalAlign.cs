/*
 * Metadata with a settable vertical alignment.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IVerticalAlign
    {
        VerticalAlign VerticalAlign { get; set; }
    }
}
