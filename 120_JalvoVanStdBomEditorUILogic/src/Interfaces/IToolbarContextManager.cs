/*
 * Toolbar context manager. Actions providers are added per mode id, and a mode id can be
 * initialised as the active mode.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for IToolbarContextManager.
    /// </summary>
    public interface IToolbarContextManager
    {
        #region Methods

        void AddActionsProviderForMode(string modeId, IActionsProvider actionsProvider);
        void InitializeModeAsActive(string modeId);

        #endregion Methods
    }
}
