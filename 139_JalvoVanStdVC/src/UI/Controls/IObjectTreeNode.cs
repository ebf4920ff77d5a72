/*
 * Public contract for a tree node that exposes its object and link object read-only, plus settable
 * checkable, checked and selected flags.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IObjectTreeNode
    {
        ISmObject Object { get; }
        ISmObject LinkObject { get; }
        bool Checkable { get; set; }
        bool Checked { get; set; }
        bool Selected { get; set; }
    }
}
