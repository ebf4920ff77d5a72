/*
 * Font size choices for control metadata; NotSet comes first, so it is the default zero value.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public enum FontSize
    {
        NotSet,
        AsUnit,
        Large,
        Larger,
        Medium,
        Small,
        Smaller,
        XLarge,
        XSmall,
        XXLarge,
        XXSmall     
    }
}
