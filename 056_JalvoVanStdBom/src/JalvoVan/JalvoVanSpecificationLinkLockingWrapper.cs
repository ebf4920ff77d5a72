/*
 * Answers whether nodes may be added or deleted around a specification link, using one shared link
 * behavior. An add check first loads the node's store object into the behavior, with the other two
 * arguments left null, and then asks the behavior whether the insert is allowed. Deletes are
 * always allowed.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmObjectExtension;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanSpecificationLinkLockingWrapper : ILockingWrapper
    {
        private SmSpecificationLinkBehavior specificationLinkBehavior;
        
        public JalvoVanSpecificationLinkLockingWrapper(SmSpecificationLinkBehavior specificationLinkBehavior)
        {
            this.specificationLinkBehavior = specificationLinkBehavior;
        }


        #region ILockingWrapper Members

        public bool AddOperationAllowed(INode node)
        {
             ISmObjectExtensionLinkInsert smLink = (ISmObjectExtensionLinkInsert)specificationLinkBehavior;
             // This setup must run before IsOperationAllowed, because the answer depends on the
             // object set up here. The node must be an IJalvoVanNode, or the cast throws.
             smLink.SetupLinkAndObjects((((IJalvoVanNode)node).SmObject), null, null);
              
            ISmObjectExtensionInsert smExtensionInsert =(ISmObjectExtensionInsert)specificationLinkBehavior;

            return smExtensionInsert.IsOperationAllowed();
        }

        public bool DeleteOperationAllowed(INode node)
        {
            return true;
        }

        #endregion
    }
}
