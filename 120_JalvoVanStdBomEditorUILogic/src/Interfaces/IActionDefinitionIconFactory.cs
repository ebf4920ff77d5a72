using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Provides the capability to serve icons related to action definitions.
    /// </summary>
    public interface IActionDefinitionIconFactory
    {
        /// <summary>
        /// Returns an icon for an action definition
        /// </summary>
        /// <param name="iconIdentifier">The identifier for the icon</param>
        /// <returns>An icon</returns>
        IIcon GetIcon(string iconIdentifier);
    }
}
