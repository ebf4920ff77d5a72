/*
 * Layout direction for repeated items; Horizontal is the default zero value.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public enum RepeatDirection
    {
        Horizontal,
        Vertical
    }
}
