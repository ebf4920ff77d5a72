/*
 * Text box mode, single line or multiple lines; SingleLine is the default zero value.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public enum TextBoxMode
    {
        SingleLine,
        MultiLine,
    }
}
