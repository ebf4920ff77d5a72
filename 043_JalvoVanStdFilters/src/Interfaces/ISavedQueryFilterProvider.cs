/*
 * Returns int-keyed string entries; the flag controls whether public filters are included.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Filters.Interfaces
{
	public interface ISavedQueryFilterProvider
	{
		Dictionary<int, string> GetFilters(bool includePublicFilters);
	}
}
