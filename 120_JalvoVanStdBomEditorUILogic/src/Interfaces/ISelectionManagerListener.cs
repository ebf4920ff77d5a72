/*
 * Listener shape for selection changes, exposing a delegate through a property that shares the
 * delegate type's name.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ISelectionManagerListener.
    /// </summary>
    public interface ISelectionManagerListener
    {
        #region Properties

        SelectionChangedEventHandler SelectionChangedEventHandler
        {
            get;
        }

        #endregion Properties
    }
}
