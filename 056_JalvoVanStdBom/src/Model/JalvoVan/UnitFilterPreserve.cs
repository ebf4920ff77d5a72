/*
 * Builds a unit effectivity filter definition from a start unit and an end unit. While afterSet is
 * false, each GetValue call reads both units from the system configuration. Otherwise it rebuilds
 * the definition from the units already held in the fields, without reading the configuration.
 * Both paths end in CreateFilterDefinition, which picks the range option and uses the unit pattern
 * from formats.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
namespace JalvoVan.Std.Bom.Model.JalvoVan
{
    public class UnitFilterPreserve : BaseFilterPreserve, IFilterPreserve
    {
        private bool afterSet;
        private string fromUnit = string.Empty;
        private string toUnit = string.Empty;

        public UnitFilterPreserve(ISmSession smSession, IFilterDefinitionFactory factory, string[] dataSource, IBomFormats formats) : base(factory, dataSource, formats, smSession.Config)
        {
        }

        public override IFilterDefinition GetValue()
        {
            IFilterDefinition result;
            if (!afterSet)
            {
                result = GetFromSysConfig();
            }
            else
            {
                result = GetFromCache();
            }
            return result;
        }

        private IFilterDefinition GetFromCache()
        {
            return CreateFilterDefinition();
        }

        private IFilterDefinition GetFromSysConfig()
        {
            fromUnit = smConfig.get_ExpandValue(UnitEffectivityStartKey, dataSource);
            toUnit = smConfig.get_ExpandValue(UnitEffectivityEndKey, dataSource);
            return CreateFilterDefinition();
        }

        private IFilterDefinition CreateFilterDefinition()
        {
            // Null units are normalized to string.Empty before the comparison, so a missing
            // configuration value counts as unset.
            if (fromUnit == null)
            {
                fromUnit = string.Empty;
            }
            if (toUnit == null)
            {
                toUnit = string.Empty;
            }
            UnitEffectivityOptionsEnum unitOptions = UnitEffectivityOptionsEnum.Range;
            // The filter is off only when both ends are empty. For example, from "10" with to ""
            // still gives Range.
            if (fromUnit == string.Empty && toUnit == string.Empty)
            {
                unitOptions = UnitEffectivityOptionsEnum.NoFilter;
            }
            return filterDefinitionFactory.GetUnitEffectivity(fromUnit, toUnit, unitOptions, formats.UnitEffectivityPattern);
        }

        private string UnitEffectivityStartKey
        {
            get
            {
                string val = string.Empty;

                // The key path depends on filterType; ProductView adds product id and view
                // segments to the SuperClass form. The end key below follows the same pattern.
                switch (filterType)
                {
                    case FilterTypeEnum.SuperClass:
                        val = "$User\\Tree Filter-$SuperClassId\\UnitEffectivityStart";
                        break;
                    case FilterTypeEnum.ProductView:
                        val = "$User\\Tree Filter-$SuperClassId-$ProductId-$ProductView\\UnitEffectivityStart";
                        break;
                }
                return val;
            }
        }

        private string UnitEffectivityEndKey
        {
            get
            {
                string val = string.Empty;

                switch (filterType)
                {
                    case FilterTypeEnum.SuperClass:
                        val = "$User\\Tree Filter-$SuperClassId\\UnitEffectivitySEnd";
                        break;
                    case FilterTypeEnum.ProductView:
                        val = "$User\\Tree Filter-$SuperClassId-$ProductId-$ProductView\\UnitEffectivitySEnd";
                        break;
                }
                return val;
            }
        }
    }
}
