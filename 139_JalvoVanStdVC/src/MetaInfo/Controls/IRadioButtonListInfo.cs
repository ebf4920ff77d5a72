/*
 * List control metadata for radio buttons, laid out horizontally or vertically.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IRadioButtonListInfo : IListControlInfo
    {
        RepeatDirection RepeatDirection { get; set; }
    }
}
