/*
 * COM-visible, enumerable and cloneable collection of IGatewayRequest items; Initialize takes a
 * session, Refresh takes a target name, and items are read by index below Count.
 */
using System;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using System.Collections;
namespace JalvoVan.Std.Gateway.Interfaces
{

	/// <summary>
	/// Interface to be implemented by GatewayRequests class
	/// </summary>
	[Guid("F4F21A77-02C7-4585-81DB-4631C65F0CBF")]
	[ComVisible(true)]
	public interface IGatewayRequests:IEnumerable,System.ICloneable
	{
		[DispId(1)] void Initialize(ISmSession smSession);
		[DispId(2)] void Refresh(string strTargetName);
		[DispId(3)] Int32 Count{get;}
		[DispId(4)] IGatewayRequest this[int index]{get;}
		[DispId(5)] void Clear();
		[DispId(6)] void Delete(IGatewayRequest request);
	}
}
