/*
 * Metadata for an editable date picker, with hooks and a flag for showing the date-time format.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IDatePickerInfo : IEditableControlInfo, IHookableInfo
    {
        bool DisplayDateTimeFormat { get; set; }
    }
}
