/*
 * Maps each provider name to the protocol services handler serving it.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
	public interface IProtocolServicesManager
	{
		Dictionary<string, IProtocolServices> ProtocolServices { get;}
	}

}
