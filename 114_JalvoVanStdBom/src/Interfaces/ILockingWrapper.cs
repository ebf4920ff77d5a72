using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Summary description for ILockingWrapper.
	/// </summary>
	public interface ILockingWrapper
	{
		/// <summary>
		/// Host locking checks made before adding or deleting a node.
		/// </summary>
		bool AddOperationAllowed( INode node );
		bool DeleteOperationAllowed( INode node );
	}
}
