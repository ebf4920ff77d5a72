/*
 * Blocks adding or deleting link nodes when the destination is locked by throwing a BomException,
 * and otherwise returns normally. Locking is checked only for nodes that are ILink, and only when
 * the source and target node types have different super node types. Links whose node type name
 * matches the configured specification link type go to a separate locking wrapper, which is
 * consulted only for AddNode.
 */
using JalvoVan.Std.Bom.Copy.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
namespace JalvoVan.Std.Bom.Copy
{
    public class DestinationLockedVerifier : INodeProcessorVerifier
    {
        private ILockingWrapper lockingWrapper;
        private ILockingWrapper specificationLinkLockingWrapper;
        private INodeType specificationLinkNodeType;
        /// <summary>
        /// Rewritten by every ProcessingAllowed call on a link node and read only within that same
        /// call.
        /// </summary>
        private bool superClassesEquals;

        public DestinationLockedVerifier(ILockingWrapper lockingWrapper, ILockingWrapper specificationLinkLockingWrapper, INodeType specificationLinkNodeType)
        {
            this.lockingWrapper = lockingWrapper;
            this.specificationLinkLockingWrapper = specificationLinkLockingWrapper;
            this.specificationLinkNodeType = specificationLinkNodeType;
        }

        public void ProcessingAllowed(INode node, NodeOperations nodeOperation, INode sourceNode, INode targetNode)
        {
            bool isAllowed = true;
            bool isSpecificationLink = false;
            if (node is ILink)
            {
                this.superClassesEquals = this.IsSuperClassesEquals(sourceNode, targetNode);
                if (!this.superClassesEquals)
                {
                    // With no specification link type configured, every link goes to the general
                    // locking wrapper, just as a non-specification link does below.
                    if (this.specificationLinkNodeType != null)
                    {
                        if (node.NodeType.Name.Equals(this.specificationLinkNodeType.Name))
                        {
                            // Deleting a specification link is not lock-checked, so isAllowed
                            // stays true.
                            if (nodeOperation == NodeOperations.AddNode)
                            {
                                isSpecificationLink = true;
                                isAllowed = this.specificationLinkLockingWrapper.AddOperationAllowed(node);
                            }
                        }
                        else
                        {
                            if (nodeOperation == NodeOperations.AddNode)
                            {
                                isAllowed = this.lockingWrapper.AddOperationAllowed(node);
                            }
                            if (nodeOperation == NodeOperations.DeleteNode)
                            {
                                isAllowed = this.lockingWrapper.DeleteOperationAllowed(node);
                            }
                        }
                    }
                    else
                    {
                        if (nodeOperation == NodeOperations.AddNode)
                        {
                            isAllowed = this.lockingWrapper.AddOperationAllowed(node);
                        }
                        if (nodeOperation == NodeOperations.DeleteNode)
                        {
                            isAllowed = this.lockingWrapper.DeleteOperationAllowed(node);
                        }
                    }
                }
            }
            // isAllowed can only become false from an add or delete check, so at this point node
            // is an ILink and number is set to one of the three codes, never 0.
            if (isAllowed == false)
            {
                int number = 0;
                // A specification link add gets its own message code ahead of the generic add
                // code. Both message arguments are the link's child and parent display values.
                if (isSpecificationLink)
                {
                    number = 29111;
                }
                else if (nodeOperation == NodeOperations.AddNode)
                {
                    number = 29112;
                }
                else if (nodeOperation == NodeOperations.DeleteNode)
                {
                    number = 29110;
                }
                throw new BomException((BomMessage)number, new object[] {((ILink) node).ChildNode.DisplayValue, ((ILink) node).ParentNode.DisplayValue});
            }
        }

        private bool IsSuperClassesEquals(INode node, INode targetNode)
        {
            // Compares the source and target super node types with Equals. For example, two node
            // types under the same super type give true, and all locking checks are skipped.
            if (!node.NodeType.SuperNodeType.Equals(targetNode.NodeType.SuperNodeType))
            {
                return false;
            }
            return true;
        }

    }
}
