/*
 * Editable checkbox contract with text, a checked state and an event for checked-state changes.
 */
using System;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface ICheckBox : IEditableControl
    {
        string Text { get; set; }
        bool Checked { get; set; }
        event EventHandler CheckedChanged;
    }
}
