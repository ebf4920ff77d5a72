/*
 * Decides whether a link may be added under a destination node by asking the locking wrapper about
 * either a given link or a probe link.
 */
using JalvoVan.Std.Bom.Copy.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class HierarchicalLinkDestinationLocked : IHierarchicalLinkDestinationLocked
    {
        private readonly ILockingWrapper lockingWrapper;
        private readonly INodeFactory nodeFactory;
        private INode dummyLinkNode;

        public HierarchicalLinkDestinationLocked(ILockingWrapper lockingWrapper, INodeFactory nodeFactory)
        {
            this.lockingWrapper = lockingWrapper;
            this.nodeFactory = nodeFactory;
        }

        #region IDestinationValidator Members

        public bool CanAddToDestination(INode destinationNode, IBaseLinkNodeType[] linkNodesTypes)
        {
            // Builds a probe link of the first given type with no child, so linkNodesTypes must
            // hold at least one entry; the probe is kept in a field and replaced on each call.
            dummyLinkNode = nodeFactory.CreateLink(linkNodesTypes[0], destinationNode, null);
            return lockingWrapper.AddOperationAllowed(dummyLinkNode);
        }

        public bool CanAddToDestination(ILink linkToAdd)
        {
            return lockingWrapper.AddOperationAllowed(linkToAdd);
        }

        #endregion
    }
}
