/*
 * Public contract for an object grid row that exposes the row's object and its link object, both
 * read-only.
 */
using System;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using DataColumn = JalvoVan.Std.VC.Data.Data.DataColumn;

namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IObjectGridRow
    {
        ISmObject Object { get; }
        ISmObject LinkObject { get; }
    }
}
