namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>
    /// Internal interface defining the basic operations for any grid view factory.
    /// </summary>
    internal interface IGridViewFactory
    {
        /// <summary>
        /// Creates a new instance of IGridView.
        /// </summary>
        /// <returns>IGridView.</returns>
        IGridView CreateGridView();
    }
}
