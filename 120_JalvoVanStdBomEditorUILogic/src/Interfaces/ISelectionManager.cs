/*
 * Selection manager that offers set, get and clear for a node-array selection and registers or
 * unregisters selection listeners.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ISelectionManager.
    /// </summary>
    public interface ISelectionManager
    {
        #region Methods

        void SetSelection(INode[] selection);
        INode[] GetSelection();
        void RegisterListener(ISelectionManagerListener listener);
        void UnregisterListener(ISelectionManagerListener listener);
        void ClearSelection();
        #endregion Methods
    }
}
