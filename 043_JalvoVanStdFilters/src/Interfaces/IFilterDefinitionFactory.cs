/*
 * Creates one definition of each kind: date, unit, revision and saved query. Each method returns
 * the interface type, so callers do not depend on the concrete classes.
 */
using System;
using JalvoVan.Std.Data;

namespace JalvoVan.Std.Filters.Interfaces
{
	public interface IFilterDefinitionFactory
	{
		IDateEffectivityDefinition GetDateEffectivity(System.DateTime from, System.DateTime date, string Format, DateEffectivityOptionsEnum options, bool allowOverLapping);
		IUnitEffectivityDefinition GetUnitEffectivity(string from, string to, UnitEffectivityOptionsEnum options, string unitEffectivityPattern);
		IRevisionEffectivityDefinition GetRevisionEffectivity(string partstate, string partphase, RevisionEffectivityOptionsEnum options);
		ISavedQueryFilterDefinition GetSavedQueryFilterEffectivity(bool showPublicFilters, ISavedQueryFilterProvider savedQueryFilterProvider, int selectedFilterId);
	}
}
