/*
 * Internal contract for a hyperlink that combines a data control and common style with link text,
 * image, target URL and a click event.
 */
using System;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IHyperLink : IDataControl, ICommonStyle
    {
        event EventHandler Clicked;
        string ImageUrl { get; set; }
        string NavigateUrl { get; set; }
        string Target { get; set; }
        string Text { get; set; }
    }
}
