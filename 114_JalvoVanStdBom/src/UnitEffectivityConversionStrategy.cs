using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Bom
{
	/// <summary>
	/// Copies a unit filter's range into a unit effectivity condition; an empty filter
	/// (NoFilter) leaves the condition as it is, as the date strategy does.
	/// </summary>
	public class UnitEffectivityConversionStrategy : IConversionStrategy
	{
		public void UpdateQueryCondition(IFilterDefinition filterDefinition, IQueryCondition queryCondition)
		{
			IUnitEffectivityDefinition unitEffectivityDefinition = (IUnitEffectivityDefinition)filterDefinition;
			if (unitEffectivityDefinition.IsEmpty())
				return;
			IUnitEffectivityQueryCondition condition = (IUnitEffectivityQueryCondition)queryCondition;
			condition.From = unitEffectivityDefinition.UnitFrom;
			condition.To = unitEffectivityDefinition.UnitTo;
		}
	}
}
