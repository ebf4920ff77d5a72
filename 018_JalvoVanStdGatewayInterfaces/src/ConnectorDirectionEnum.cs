/*
 * COM-visible, serializable connector direction values; Both is zero, so it is the default.
 */
using System;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Gateway.Interfaces
{
	[Guid("7B5C2765-DEBF-43d9-A08E-4AC163D9757A")]
	[ComVisible(true)]
	[Serializable]	
	public enum ConnectorDirectionEnum 
	{
		Both	= 0,
		Inbound	= 1,
		Outbound= 2,
	}

}
