/*
 * Internal contract that lets a columns display receive its object grid data info through SetData.
 */
using JalvoVan.Std.VC.Data.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IObjectGridColumnsDisplayInternal
    {
        void SetData(IObjectGridDataInfo objectGridDataInfo);
    }
}
