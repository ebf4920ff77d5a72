/*
 * COM-visible pairing of an ISmObject with an IOutboundConnector, both read-only.
 */
using System;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Gateway.Interfaces
{
	[Guid("C11A5F73-7E14-4671-8BEE-5BC7B60D4237")]
	[ComVisible(true)]
	public interface IMappedOperation
	{
		[DispId(1)] ISmObject SmObject{get;}
		[DispId(2)] IOutboundConnector Connector{get;}
	}
}
