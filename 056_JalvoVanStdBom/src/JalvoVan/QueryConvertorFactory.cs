/*
 * Builds a QueryConvertor backed by a JalvoVanConditionTypeFactory, with one conversion strategy
 * registered for each of the date, unit and revision effectivity filter types.
 */
using JalvoVan.Std.Bom.Model.JalvoVan;
using JalvoVan.Std.Filters;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class QueryConvertorFactory
    {
        public static QueryConvertor CreateQueryConvertor()
        {
            QueryConvertor queryConvertor = new QueryConvertor(new JalvoVanConditionTypeFactory());
            // Each registration pairs a filter class with the strategy instance that converts it.
            queryConvertor.RegisterStrategy(typeof(DateEffectivityFilter), new DateEffectivityConversionStrategy());
            queryConvertor.RegisterStrategy(typeof(UnitEffectivityFilter), new UnitEffectivityConversionStrategy());
            queryConvertor.RegisterStrategy(typeof(RevisionEffectivityFilter), new RevisionEffectivityConversionStrategy());
            return queryConvertor;
        }
    }
}
