/*
 * Picks the query-condition class for a filter definition by testing which definition interface
 * the definition implements.
 */
using System;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Data.JalvoVan;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanConditionTypeFactory : IConditionTypeFactory
    {
        public Type GetConditionType(IFilterDefinition filterDefinition)
        {
            // Tests run in this order and the first match wins, so a definition implementing
            // several interfaces gets the earliest type; anything else, including null, throws
            // UnsupportedQueryConditionTypeException.
            if (filterDefinition is IDateEffectivityDefinition)
            {
                return typeof(JalvoVanDateEffectivityQueryCondition);
            }
            else if (filterDefinition is IUnitEffectivityDefinition)
            {
                return typeof(JalvoVanUnitEffectivityQueryCondition);
            }
            else if (filterDefinition is IRevisionEffectivityDefinition)
            {
                return typeof(JalvoVanRevisionQueryCondition);
            }
            else if (filterDefinition is ISavedQueryFilterDefinition)
            {
                return typeof(JalvoVanSavedQueryEffectivityQueryCondition);
            }
            else
            {
                throw new UnsupportedQueryConditionTypeException(BomMessage.UnsupportedQueryConditionType);
            }
        }
    }
}
