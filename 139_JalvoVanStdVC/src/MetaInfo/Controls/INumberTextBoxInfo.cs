/*
 * Numeric text box metadata: minimum and maximum kept as strings, plus whether values validate as
 * integers or doubles.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public enum NumberValidationDataType
    {
        /// <summary>
        /// Integer is the zero value, so it is the default validation type.
        /// </summary>
        Integer,
        Double
    }

    public interface INumberTextBoxInfo : ITextBoxInfo, IHookableInfo
    {
        string MinimumValue { get; set; }
        string MaximumValue { get; set; }
        NumberValidationDataType ValidationDataType { get; set; }
    }
}
