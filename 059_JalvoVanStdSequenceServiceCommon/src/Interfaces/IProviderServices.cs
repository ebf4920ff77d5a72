/*
 * Contracts for sequence providers. One builds a cache key from request parameters. One
 * initializes a provider, allocates, deallocates and maintains its source. One looks providers up
 * by name.
 */
using System.Collections.Generic;
using JalvoVan.Std.Sequence.Service.Common.Requests;

namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
	//********************************************************************************
	// Allows extensibility in our current providers' hierarchy
	//********************************************************************************
	
	public interface IProviderServices
	{
		string GenerateCacheKey(RequestParameters parameters);
	}

    public interface ISequenceProvider
    {
        void Initialize(Dictionary<string, string> parameters);

        void MaintainAllocationSource();

        void Deallocate(Requests.DeAllocateRequest deallocateBuffer);

        string Allocate(RequestParameters parameters);
    }

	public interface IProvidersManager : System.Collections.IEnumerable
	{
		/// <summary>
		/// Indexed by provider name; Count gives the number of providers.
		/// </summary>
		ISequenceProvider this[string name] {get;}
		int Count {get;}
	}


}
