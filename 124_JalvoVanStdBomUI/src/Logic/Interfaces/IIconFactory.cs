using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    /// <summary>
    /// Icon lookup is per node type for class icons and per node instance for state icons.
    /// </summary>
    public interface IIconFactory
    {
        /// <summary>
        /// Return the icon of the nodeType by the BOM_RESOURCE
        /// </summary>
        /// <param name="nodeType">instance of INodeType</param>
        IIcon GetClassIcon(INodeType nodeType);

        IIcon GetStateIcon(INode node);
    }
}
