using System.Collections.Generic;

using JalvoVan.Std.Sequence.Service.Common.Requests;

namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
	//********************************************************************************
	// Interface to the Allocator mechanism -
	//********************************************************************************

	public interface ICacheAllocator
	{
		//NO NEED TO PROVIDE A CACHE ALLOCATION LIST AS A PARAMETER AS WE GRAB IT IN OUR CTOR
		void GetAllocatedValuesFromCache(string providerName, RequestParameters parameters, int quantity,
			out List<string> asValues, out string asExpression);

		//NO NEED TO PROVIDE A CACHE ALLOCATION LIST AS A PARAMETER AS WE GRAB IT IN OUR CTOR
		void IncreaseCache(string providerName, RequestParameters parameters, string expression);

        //NO NEED TO PROVIDE A CACHE ALLOCATION LIST AS A PARAMETER AS WE GRAB IT IN OUR CTOR
        int GetCurrentQuantity(string providerName, RequestParameters parameters);

        /// <summary>
        /// Writes the cache and publishes its new hash key, so it should run after every change
        /// that must survive a restart.
        /// </summary>
        void SaveCache();
	}
}
