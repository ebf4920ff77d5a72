/*
 * Serializable COM-visible operation type; All is -1, outside the 0 and 1 values.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Gateway.Interfaces
{
	[Guid("021F65FD-9254-41ee-9A78-857912483097")]
	[ComVisible(true)]
	[Serializable]	
	public enum OperationTypeEnum
	{
		All				= -1,
		NotImpProcData	=  0,
		ImpProcData		=  1,
	}
}
