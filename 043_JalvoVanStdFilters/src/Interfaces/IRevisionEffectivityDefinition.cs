/*
 * A revision filter: an option plus two editable strings.
 */
using JalvoVan.Std.Data;

namespace JalvoVan.Std.Filters.Interfaces
{
	public interface IRevisionEffectivityDefinition : IFilterDefinition
	{
        RevisionEffectivityOptionsEnum Options { get; set; }
		string PartPhase { get; set; }
		string PartState { get; set; }
	}
}
