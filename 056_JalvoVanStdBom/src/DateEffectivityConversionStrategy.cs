/*
 * Copies a date effectivity filter's range settings into a date effectivity query condition. Both
 * arguments are cast to the date-specific interfaces, so other kinds throw InvalidCastException.
 * When DateOptions is NoFilter, nothing is written and the query condition is not even cast.
 */
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
namespace JalvoVan.Std.Bom
{
    public class DateEffectivityConversionStrategy : IConversionStrategy 
    {
        public void UpdateQueryCondition(IFilterDefinition filterDefinition, IQueryCondition queryCondition)
        {
            IDateEffectivityDefinition dateEffectivityDefinition = (IDateEffectivityDefinition)filterDefinition;
            if (dateEffectivityDefinition.DateOptions != DateEffectivityOptionsEnum.NoFilter)
            {
                IDateEffectivityQueryCondition dateEffectivityQueryCondition = (IDateEffectivityQueryCondition)queryCondition;
                dateEffectivityQueryCondition.From = dateEffectivityDefinition.DateFrom;
                dateEffectivityQueryCondition.To = dateEffectivityDefinition.DateTo;
                dateEffectivityQueryCondition.AllowOverlapping = dateEffectivityDefinition.AllowOverlapping;
            }
        }
    }
}
