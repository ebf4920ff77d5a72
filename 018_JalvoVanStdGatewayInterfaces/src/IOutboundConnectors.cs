/*
 * COM-visible, enumerable collection of outbound connectors, initialized with a session; items are
 * reached by index or ProgID, GetMappedConnector looks one up from a mapped ISmObject, and
 * CreateConnector takes a ProgID.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Gateway.Interfaces
{
	/// <summary>
	/// Interface to be implemented by OutboundConnectors class
	/// </summary>
	[Guid("80C34E4F-8928-46f1-989B-3674D4711662")]
	[ComVisible(true)]
	public interface IOutboundConnectors:IEnumerable
	{
		[DispId(1)] void Initialize(ISmSession smSession);
		[DispId(2)] void LoadRegisteredConnectors();
		[DispId(3)] void Add(IOutboundConnector connector);
		[DispId(4)] void Delete(IOutboundConnector connector);
		[DispId(5)] void Clear();
		[DispId(6)] Int32 Count{get;}
		[DispId(7)] IOutboundConnector this[int index]{get;}
		/// <summary>
		/// The two indexers differ only by key type: an int position or a string ProgID.
		/// </summary>
		[DispId(8)] IOutboundConnector this[string ProgID]{get;}
		[DispId(9)] IOutboundConnector GetMappedConnector(ISmObject smMappedObject);
		[DispId(10)] IOutboundConnector CreateConnector(string ProgID);
	}
}
