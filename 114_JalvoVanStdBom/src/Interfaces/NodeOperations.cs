using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces {
	/// <summary>
	/// Enumerated type that determines operation type that can  be performed on node
	/// </summary>
	public enum NodeOperations {
		/// <summary>
		/// Createion of new node
		/// </summary>
		AddNode,

		/// <summary>
		/// Updating existing node
		/// </summary>
		UpdateNode,

		/// <summary>
		/// Deleting node
		/// </summary>
		DeleteNode,

		/// <summary>
		/// Assigning Authrization context node to other node
		/// </summary>
		AddAuthorizationContext,

		/// <summary>
		/// Removing authorization context assignment.
		/// </summary>
		RemoveAuthorizationContext
	}

}
