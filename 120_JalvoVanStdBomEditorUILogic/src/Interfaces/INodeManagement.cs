/*
 * Central node management. Listeners register and unregister, and batched attribute updates arrive
 * as arrays of link or node change arguments.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for INodeManagement.
    /// </summary>
    public interface INodeManagement
    {
        #region Methods

        void RegisterListener(INodeManagementListener listener);
        void UnregisterListener(INodeManagementListener listener);

        void UpdateLinksAttributes(LinkAttributeChangedEventArgs[] linksArgs);
        void UpdateNodesAttributes(NodeAttributeChangedEventArgs[] nodesArgs);

        #endregion Methods
    }
}
