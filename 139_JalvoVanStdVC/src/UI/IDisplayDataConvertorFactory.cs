/*
 * Factory that produces display data convertors.
 */
namespace JalvoVan.Std.VC.UI
{
    internal interface IDisplayDataConvertorFactory
    {
        IDisplayDataConvertor CreateDisplayDataConvertor();
    }
}
