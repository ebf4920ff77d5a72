// The kinds of data controls a web profile card holds (missing from the checkout; named after the designers
// and controls of the form designer, 096/112): the "type" element of a profile-card control.
namespace JalvoVan.Std.Foundation.Data.Controls
{
    public enum ControlType
    {
        Label,
        TextBox,
        ComboBox,
        CheckBox,
        DateTime,
        InputFile,
        HyperLink,
        Image
    }
}
