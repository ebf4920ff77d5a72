/*
 * COM-visible contract, initialized with a session, for reporting an event on a class and object
 * to an outbound connector, either by numeric operation id or by command name.
 */
using System;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Gateway.Interfaces
{
	/// <summary>
	/// Interface to be implemented by GatewaySync class
	/// </summary>
	[Guid("96B978E2-231C-44da-8B81-55946D1F6141")]
	[ComVisible(true)]
	public interface IGatewaySync
	{
		[DispId(1)] void Initialize(ISmSession smSession);
		[DispId(2)] void ReportEvent(IOutboundConnector Connector,Int32 OperationID,Int16 ClassID,Int32 ObjectID);
		[DispId(3)] void ReportEventByCommand(IOutboundConnector Connector,string CommandName,
			Int16 ClassID,Int32 ObjectID);
	}
}
