using System.Collections.Generic;
using System.Collections;


namespace JalvoVan.Std.Bom.Copy
{
	/// <summary>
	/// Field order and widths follow the Win32 SYSTEM_INFO layout; declaring every field as uint
	/// keeps this struct 32-bit sized throughout.
	/// </summary>
	public struct SYSTEM_INFO
	{
		public uint dwOemId;
		public uint dwPageSize;
		public uint lpMinimumApplicationAddress;
		public uint lpMaximumApplicationAddress;
		public uint dwActiveProcessorMask;
		public uint dwNumberOfProcessors;
		public uint dwProcessorType;
		public uint dwAllocationGranularity;
		public uint dwProcessorLevel;
		public uint dwProcessorRevision;
	}

	// All asynchronous mode sessions will use the same delegate that will
	// warp the query on the desired thread.
	public delegate System.Collections.ICollection RetrieveNodesCollection(global::JalvoVan.Std.Data.Interfaces.IQueryDefinition queryDefinition);

}
