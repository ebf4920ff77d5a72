/*
 * Internal contract for an editable list control over a ListItemCollection; the selection can be
 * read by index, value or item, cleared, and watched through a change event.
 */
using System;


using ListItem = JalvoVan.Std.VC.MetaInfo.Controls.ListItem;
using ListItemCollection = JalvoVan.Std.VC.MetaInfo.Controls.ListItemCollection;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IListControl : IEditableControl, ICommonStyle
    {
        ListItemCollection Items { get; }
        int SelectedIndex { get; set; }
        string SelectedValue { get; set; }
        ListItem SelectedItem { get; }
        event EventHandler SelectedIndexChanged;
        void ClearSelection();
    }
}
