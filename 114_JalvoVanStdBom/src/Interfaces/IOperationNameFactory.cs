using System;

namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Summary description for IOperationNameFactory.
	/// </summary>
	public interface IOperationNameFactory
	{
		/// <summary>
		/// Host display name for a node operation.
		/// </summary>
		String GetOperationName( NodeOperations nodeOperations );
	}
}
