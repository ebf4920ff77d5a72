/*
 * COM-visible outbound connector contract: read-only identity (object id, name, description,
 * ProgID, CLSID, target name), Initialize and ProcessData returning bool, and three methods that
 * each take a mapped-operation id.
 */
using System;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Gateway.Interfaces
{
	/// <summary>
	/// Outbound gateway connector implimentation should implement this interface
	/// </summary>
	[Guid("62D8B851-DA47-4800-821A-31988CF054FD")]
	[ComVisible(true)]
	public interface IOutboundConnector
	{
		[DispId(1)] Int32  ObjectID{get;}
		[DispId(2)] string Name{get;}
		[DispId(3)] string Description{get;}
		[DispId(4)] string ProgID{get;}
		[DispId(5)] Guid   CLSID{get;}
		[DispId(6)] string TargetName{get;}
		[DispId(7)] bool   Initialize(ISmSession smSession);
		[DispId(8)] bool   ProcessData(object source);
		[DispId(9)] void   MapParamters(Int32 nMapOperID);
		[DispId(10)] void  RemapParamters(Int32 nMapOperID);
		[DispId(11)] void  UnmapParamters(Int32 nMapOperID);
		
	}
}
