using JalvoVan.Std.Bom.Interfaces;

using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmObjectExtension;

namespace JalvoVan.Std.Bom.JalvoVan
{
    /// <summary>
    /// Answers add and delete permission checks for a node by delegating to one shared part
    /// hierarchical link behavior.
    /// </summary>
    public class JalvoVanLockingWrapper : ILockingWrapper
    {
        private readonly SmPartHierarchicalLinkBehavior partHierarchicalLinkBehavior;

        public JalvoVanLockingWrapper(SmPartHierarchicalLinkBehavior partHierarchicalLinkBehavior)
        {
            this.partHierarchicalLinkBehavior = partHierarchicalLinkBehavior;
        }

        /// <summary>
        /// Setup must precede the check, since the behavior is queried through its insert
        /// interface. The node must be an IJalvoVanNode or the cast throws.
        /// </summary>
        public bool AddOperationAllowed(INode node)
        {
            ((ISmObjectExtensionLinkInsert)partHierarchicalLinkBehavior).SetupLinkAndObjects(((IJalvoVanNode)node).SmObject,null,null);
            return ((ISmObjectExtensionInsert)partHierarchicalLinkBehavior).IsOperationAllowed();
        }

        /// <summary>
        /// Same setup-then-query order as adding, through the delete interfaces, with one more null
        /// passed to setup.
        /// </summary>
        public bool DeleteOperationAllowed(INode node)
        {
            ((ISmObjectExtensionLinkDelete)partHierarchicalLinkBehavior).SetupLinkAndObjects(((IJalvoVanNode)node).SmObject, null, null,null);
            return ((ISmObjectExtensionDelete)partHierarchicalLinkBehavior).IsOperationAllowed();
        }
    }
}
