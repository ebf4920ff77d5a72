/*
 * Listener shape for node management, which hands over two delegates: one for link attribute
 * changes and one for node attribute changes.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for INodeManagementListener.
    /// </summary>
    public interface INodeManagementListener
    {
        #region Properties

        LinksAttributesChangedEventHandler LinkUpdateListener
        {
            get;
        }

        NodesAttributesChangedEventHandler NodeUpdateListener
        {
            get;
        }
        #endregion Properties 
    }
}
