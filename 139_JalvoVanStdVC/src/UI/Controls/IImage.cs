/*
 * Internal contract for a styled data control whose only own member is an image URL.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IImage : IDataControl, ICommonStyle
    {
        string ImageUrl { get; set; }
    }
}
