/*
 * Data control metadata that adds read-only, server read-only and required flags, plus the field
 * name used in error messages.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IEditableControlInfo : IDataControlInfo
    {
        bool ReadOnly { get; set; }
        bool ServerReadOnly { get; set; }
        bool Required { get; set; }
        string ErrorMessageFieldName { get; set; }
    }
}
