/*
 * Data control metadata for a flow chart, holding a BoxTypeEnum value.
 */
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    internal interface IFlowChartInfo : IDataControlInfo
    {
        BoxTypeEnum BoxType { get; set; }
    }
}
