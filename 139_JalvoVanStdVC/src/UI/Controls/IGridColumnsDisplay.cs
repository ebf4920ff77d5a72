using System;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>
    /// Defines the operations supported by any grid columns display manager with ready columns display.
    /// </summary>
    public interface IGridColumnsDisplay
    {
        /// <summary>
        /// Occurs after the grid columns info was created.
        /// </summary>
        event ColumnsInfoEventHandler ColumnsInfoCreated;

        /// <summary>
        /// Returns the display data convertor.
        /// </summary>
        /// <returns>Object that implements the <see cref="IDisplayDataConvertor"/> interface.</returns>
        IDisplayDataConvertor GetDisplayDataConvertor();

        /// <summary>
        /// Returns the <see cref="IGridColumnInfoCollection"/> defining the grid columns.
        /// </summary>
        /// <returns>A collection of columns.</returns>
        IGridColumnInfoCollection GetDisplayColumnsInfo();
    }
}
