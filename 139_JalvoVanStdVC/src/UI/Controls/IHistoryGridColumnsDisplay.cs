using JalvoVan.Std.VC.Data.Object;

namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>
    /// Defines the operations supported by any history grid columns display manager with ready columns display.
    /// </summary>
    internal interface IHistoryGridColumnsDisplay : IGridColumnsDisplay
    {
        /// <summary>
        /// Gets the table definition to work with.
        /// </summary>
        /// <value>The table definition.</value>
        ITableDefinition TableDefinition { get; }
    }
}
