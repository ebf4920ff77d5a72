/*
 * Internal contract for a data-bound, styled flow chart control tied to a process object, its
 * current node and a box type.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IFlowChart : IDataBoundControl, ICommonStyle
    {
        ISmObject RelatedProcessObject { get; set; }
        ISmNode CurrentNode { get; set; }
        BoxTypeEnum BoxType { get; set; }
    }
}
