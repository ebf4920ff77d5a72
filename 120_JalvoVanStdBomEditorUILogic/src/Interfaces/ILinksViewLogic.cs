/*
 * Links view logic. It receives the nodes to show and the display attribute definitions, and it
 * can be told to consider itself hidden.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for ILinksViewLogic.
    /// </summary>
    public interface ILinksViewLogic
    {
        #region Methods

        void SetViewNodes(INode[] nodes);
        void SetDisplayAttributes(IDisplayAttributeDefinition[] newDisplayAttributeDefinitions);
        void ConsiderAsHidden();
        #endregion Methods
    }
}
