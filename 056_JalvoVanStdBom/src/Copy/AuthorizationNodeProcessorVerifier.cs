/*
 * Asks the security wrapper whether the given operation is permitted on the node, and throws a
 * BomException when it is not. The source and target nodes are part of the shared verifier
 * signature but are not consulted here. The operation-name factory is used only to build the
 * denial message.
 */
using JalvoVan.Std.Bom.Copy.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
namespace JalvoVan.Std.Bom.Copy
{
    public class AuthorizationNodeProcessorVerifier : INodeProcessorVerifier
    {
        private ISecurityWrapper securityWrapper;
        private IOperationNameFactory operationNameFactory;

        public AuthorizationNodeProcessorVerifier(ISecurityWrapper securityWrapper, IOperationNameFactory operationNameFactory)
        {
            this.securityWrapper = securityWrapper;
            this.operationNameFactory = operationNameFactory;
        }

        public void ProcessingAllowed(INode node, NodeOperations nodeOperation, INode sourceNode, INode targetNode)
        {
            bool isAllowed;
            if(nodeOperation == NodeOperations.AddNode)
            {
                isAllowed = this.securityWrapper.IsOperationAllowed(NodeOperations.AddNode, node, null);
            }
            else
            {
                isAllowed = this.securityWrapper.IsOperationAllowed(nodeOperation, node, null);
            }
            if (isAllowed == false)
            {
                string nodeName;
                string nodeValue = string.Empty;
                if(nodeOperation != NodeOperations.AddNode)
                {
                    nodeValue = node.DisplayValue;
                }
                nodeName = this.operationNameFactory.GetOperationName(nodeOperation);
                // The message arguments are the operation's name, the node type's display name and
                // the node's display value. For AddNode the value stays string.Empty, because it
                // is read only for other operations.
                throw new BomException((BomMessage)208, new object[] {nodeName, node.NodeType.DisplayName, nodeValue});
            }
        }

    }
}
