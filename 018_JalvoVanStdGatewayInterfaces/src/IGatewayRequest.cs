/*
 * COM-visible contract for one gateway request, initialized from a session, an object and a
 * mapped-operation object; read-only properties report the requested class, object, operation or
 * command, connector, link depth, filter and output address.
 */
using System;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Gateway.Interfaces
{
	[Guid("8A14FE10-B7C4-4274-8145-4F8F0EC95566")]
	[ComVisible(true)]
	public interface IGatewayRequest
	{
		[DispId(1)] void Initialize(ISmSession smSession,ISmObject smObject,ISmObject smMappedOperationObject);
		[DispId(2)] void Save();
		[DispId(3)] void Delete();
		/// <summary>
		/// Status is the only settable property here.
		/// </summary>
		[DispId(4)] RequestStatusEnum Status{get;set;}
		[DispId(5)] Int16 RequestedClassId{get;}
		[DispId(6)] Int32 RequestedObjectId{get;}
		[DispId(7)] Int16 RequestedOperationId{get;}
		[DispId(8)] string RequestedCommandName{get;}
		[DispId(9)] ReqTypeEnum RequestedType{get;}
		[DispId(10)] IOutboundConnector Connector{get;}
		[DispId(11)] Int16 HierarchicalLinksDeep { get;}
		[DispId(12)] OutputFilterEnum OutputFilter { get;}
		[DispId(13)] IConfigProperties OutputAddress { get;}		
	}
}
