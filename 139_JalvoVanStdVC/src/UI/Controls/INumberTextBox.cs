/*
 * Internal contract for a text box that adds minimum and maximum bounds, both held as strings, and
 * the numeric data type used to validate them.
 */
using NumberValidationDataType = JalvoVan.Std.VC.MetaInfo.Controls.NumberValidationDataType;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface INumberTextBox : ITextBox
    {
        string MinimumValue { get; set; }
        string MaximumValue { get; set; }
        NumberValidationDataType ValidationDataType { get; set; }
    }
}
