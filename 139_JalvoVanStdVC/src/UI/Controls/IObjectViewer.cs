/*
 * Internal contract for a styled data control that shows one settable ISmObject.
 */
using System;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IObjectViewer : IDataControl, ICommonStyle
    {
        ISmObject Object { get; set; }
    }
}
