/*
 * Declares the unit filter options and the contract for unit definitions. Only NoFilter and Range
 * exist; the pattern is read-only.
 */
namespace JalvoVan.Std.Filters.Interfaces
{
	public enum UnitEffectivityOptionsEnum
	{
		NoFilter = 0,
		Range = 1
	}

	public interface IUnitEffectivityDefinition: IFilterDefinition
	{
		string UnitTo {get; set;}
		string UnitFrom {get; set;}
		string UnitEffectivityPattern { get; }
		UnitEffectivityOptionsEnum UnitOptions { get; set; }
	}
}
