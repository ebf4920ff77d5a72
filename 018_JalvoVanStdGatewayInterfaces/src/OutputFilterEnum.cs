/*
 * Link filter read from IGatewayRequest.OutputFilter; ofNoLinks (3) numerically equals
 * ofNoHierarchicalLinks | ofNoGeneralLinks.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Gateway.Interfaces
{
	[Guid("222897E3-2F59-4d09-B0C8-9F6E5E23B10F")]
	[ComVisible(true)]
	[Serializable]	
	public enum OutputFilterEnum
	{
		ofAll					= 0,
		ofNoHierarchicalLinks	= 1,
		ofNoGeneralLinks		= 2,
		ofNoLinks	= 3,
	}
}
