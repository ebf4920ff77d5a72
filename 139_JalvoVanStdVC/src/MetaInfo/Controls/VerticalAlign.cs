/*
 * Vertical alignment choices; NotSet comes first, so it is the default zero value.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public enum VerticalAlign
    {
        NotSet,
        Top,
        Bottom,
        Middle
    }
}
