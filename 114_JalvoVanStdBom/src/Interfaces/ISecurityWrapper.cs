using System.Linq;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters;

namespace JalvoVan.Std.Bom.Interfaces {
	/// <summary>
	/// Entity that provides set of method to interact with the security objects.
	/// </summary>
	public interface ISecurityWrapper {
		/// <summary>
		/// Creates new securty objects assigning between the given node to be secured and the Authorization Context node.
		/// </summary>
		/// <param name="nodeToBeSecuredBy">Node to be secured by the other node.</param>
		/// <param name="authorizationContextNode">The node from which the access to node will ne granted.</param>
		void AssignAuthorizationContext(INode nodeToBeSecuredBy, INode authorizationContextNode);

		/// <summary>
		/// Removes secrturty objects between the node to be securd byt the Node and the Authorization Context node
		/// </summary>
		/// <param name="nodeToBeSecuredBy">Node to be secured by the other node</param>
		/// <param name="authorizationContextNode">The node from which the access to node will ne granted.</param>
		void RemoveAuthorizationContextAssigment(INode nodeToBeSecuredBy, INode authorizationContextNode);

		/// <summary>
		/// Gets array of Authorization Context nodes assigned to the given node.
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		INode[] GetAuthorizationContextsOfNode(INode node);

		/// <summary>
		/// Cheks if authorization context is assigned to the given node.
		/// </summary>
		/// <param name="nodeToBeSecuredBy">Node to be secured by the other node</param>
		/// <param name="checkedAuthorizationContextNode">The authorization context thatt is to be tested for assignment to the node.</param>
		/// <returns></returns>
		bool IsAuthorizationContextAssigned(INode nodeToBeSecuredBy, INode checkedAuthorizationContextNode);

		/// <summary>
		/// Checks if specific type of node can be created with Authorization Context node
		/// </summary>
		/// <param name="nodeToBeSecuredType">The type of the node with specific type will be tested</param>
		/// <param name="authorizationContextNode">The authorization context against which the testing will be performed.</param>
		/// <returns></returns>
		bool IsSecuredByOperationAllowedForNewObject(INodeType nodeToBeSecuredType, INode authorizationContextNode);

		/// <summary>
		/// Checks if operation on exisiting node is allowed iun the context of Authorization context node
		/// </summary>
		/// <param name="nodeOperation">The node to check performing operation</param>
		/// <param name="node">The node that will be checked</param>
		/// <param name="authorizationContextNode">The authorization context against which the checking will be performed.</param>
		/// <returns></returns>
		bool IsOperationAllowed(NodeOperations nodeOperation, INode node, INode authorizationContextNode);

	}
}
