/*
 * Metadata with a settable text value.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IText
    {
        string Text { get; set; }
    }
}
