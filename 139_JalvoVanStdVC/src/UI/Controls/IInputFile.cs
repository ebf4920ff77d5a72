/*
 * Internal contract for an editable file-input control that exposes a file name and an event for
 * when it changes.
 */
using System;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IInputFile : IEditableControl, ICommonStyle
    {
        event EventHandler FileNameChanged;
        string FileName { get; set; }
    }
}
