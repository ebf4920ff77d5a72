/*
 * Editable date picker control with a selected date, a date-time format flag and a selected-date
 * change event.
 */
using System;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IDatePicker : IEditableControl
    {
        event EventHandler SelectedDateChanged;
        bool DisplayDateTimeFormat { get; set; }
        DateTime SelectedDate { get; set; } 
    }
}
