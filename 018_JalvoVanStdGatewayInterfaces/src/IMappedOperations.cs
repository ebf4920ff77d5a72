/*
 * COM-visible, enumerable collection of IMappedOperation items with indexed access, Add, Delete,
 * Load and Save.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Gateway.Interfaces
{
	/// <summary>
	/// Interface to be implemented by MappedOperations class
	/// </summary>
	[Guid("263A1991-6A9B-4ad6-BB49-D45A1A2605EC")]
	[ComVisible(true)]
	public interface IMappedOperations:IEnumerable
	{
		[DispId(1)] IMappedOperation this[int index]{get;}
		[DispId(2)] Int32 Count{get;}
		[DispId(3)] Int32 Add(IMappedOperation gmo);
		[DispId(4)] void Delete(IMappedOperation gmo);
		[DispId(5)] void Load(ISmSession smSession);
		/// <summary>
		/// COM has no overloading, so interop exports this second Load under a decorated name such
		/// as Load_2; its own DispId keeps it apart from the first.
		/// </summary>
		[DispId(6)] void Load(ISmSession smSession,IOutboundConnectors connectors);
		[DispId(7)] void Save();
	}
}
