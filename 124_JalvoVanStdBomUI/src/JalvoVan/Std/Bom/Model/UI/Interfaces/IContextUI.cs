using JalvoVan.Std.Bom.UI.Interfaces;

namespace JalvoVan.Std.Bom.Model.UI.Interfaces
{
    /// <summary>
    /// UI interface for the context actions
    /// </summary>
    public interface IContextUI
    {
        /// <summary>
        /// Sets the context based on given Actions definitions and actions collection
        /// </summary>
        void SetContext(IActionDefinitionCollection actionDefinitionCollection, IActionsCollection contextActions);
    }
}
