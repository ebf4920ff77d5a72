/*
 * Builds the concrete filter definitions behind the factory interface. Each method passes its
 * arguments, in order, to the matching class's constructor and returns the new instance typed as
 * its interface. No validation or defaulting happens here.
 */
using System;
using JalvoVan.Std.Data;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
	public class FilterDefinitionFactory: IFilterDefinitionFactory
	{
		#region IFilterDefinitionFactory Members

		/// <summary>
		/// The `date` parameter becomes the filter's DateTo, because it is passed as the
		/// constructor's second, "to" argument.
		/// </summary>
		public IDateEffectivityDefinition GetDateEffectivity(DateTime from, DateTime date, string format, DateEffectivityOptionsEnum options, bool allowOverLapping)
		{
		    return new DateEffectivityFilter(from, date, format, options, allowOverLapping);
		}

		public IUnitEffectivityDefinition GetUnitEffectivity(string from, string to, UnitEffectivityOptionsEnum options, string unitEffectivityPattern)
		{
			return new UnitEffectivityFilter(from, to, options, unitEffectivityPattern);
		}

		public IRevisionEffectivityDefinition GetRevisionEffectivity(string partstate, string partphase, RevisionEffectivityOptionsEnum options)
		{
		    return new RevisionEffectivityFilter(partstate, partphase, options);
		}

		public ISavedQueryFilterDefinition GetSavedQueryFilterEffectivity(bool showPublicFilters, ISavedQueryFilterProvider savedQueryFilterProvider, int selectedFilterId)
		{
			// The provider and the selected id are handed over as given; any lookup is left to the
			// created object.
			return new SavedQueryEffectivityFilter(showPublicFilters, savedQueryFilterProvider, selectedFilterId);
		}

		#endregion
	}
}
