/*
 * Internal contract for an editable browser control with a settable URL and an event for when it
 * changes.
 */
using System;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IHtmlBrowser : IEditableControl, ICommonStyle
    {
        event EventHandler NavigateUrlChanged;
        string NavigateUrl { get; set; }
    }
}
