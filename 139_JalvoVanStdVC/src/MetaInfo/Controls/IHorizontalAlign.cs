/*
 * Metadata with a settable horizontal alignment.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IHorizontalAlign
    {
        HorizontalAlign HorizontalAlign { get; set; }
    }
}
