/*
 * Request kind in IGatewayRequest.RequestedType: none, by operation, or by command.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Gateway.Interfaces
{
	[Guid("23187585-4D87-41b5-8D45-181DF11571AE")]
	[ComVisible(true)]
	[Serializable]	
	public enum ReqTypeEnum
	{
		rtNone		= 0,
		rtOperation	= 1,
		rtCommand  	= 2,
	}
}
