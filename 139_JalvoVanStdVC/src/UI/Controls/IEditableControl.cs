/*
 * Editable control contract with read-only, server read-only and required flags, an error message
 * field name and a DataChanged event.
 */
using System;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IEditableControl : IDataControl
    {
        bool ReadOnly { get; set; }
        bool ServerReadOnly { get; set; }
        bool Required { get; set; }
        string ErrorMessageFieldName { get;set;}
        event EventHandler DataChanged;
    }
}
