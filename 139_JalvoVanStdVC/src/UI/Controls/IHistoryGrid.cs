/*
 * Internal contract for a data-bound, styled history grid attached to one flow process.
 */
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IHistoryGrid : IDataBoundControl, ICommonStyle
    {
        ISmFlowProcess RelatedProcess { get; set; }
    }
}
