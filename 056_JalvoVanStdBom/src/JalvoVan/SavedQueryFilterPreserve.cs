/*
 * Produces a saved-query filter definition from values read out of the system configuration on
 * every GetValue call. ReadFromSysConfig first updates the fields. GetValue then hands those
 * fields to the filter definition factory together with the saved query filter provider.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class SavedQueryFilterPreserve : BaseFilterPreserve, IFilterPreserve
    {
        private readonly ISavedQueryFilterProvider savedQueryFilterProvider;
        private bool showPublicFilters;
        private string initialFilter;

        public SavedQueryFilterPreserve(ISmSession smSession, IFilterDefinitionFactory factory, string[] dataSource, IBomFormats formats, ISavedQueryFilterProvider savedQueryFilterProvider) : base(factory, dataSource, formats, smSession.Config)
        {
            this.savedQueryFilterProvider = savedQueryFilterProvider;
            // Public filters are shown by default. This stays true unless the configuration holds
            // a value that bool.TryParse accepts, such as "False".
            this.showPublicFilters = true;
            this.initialFilter = string.Empty;
        }

        public override IFilterDefinition GetValue()
        {
            ReadFromSysConfig();

            // initialFilter must parse as an int to be used as the filter id. For example, "42"
            // gives 42, while a missing or non-numeric value such as "abc" gives 0.
            return filterDefinitionFactory.GetSavedQueryFilterEffectivity(showPublicFilters, savedQueryFilterProvider, int.TryParse(initialFilter, out int filterId) ? filterId : 0);
        }

        private void ReadFromSysConfig()
        {
            string showPublicStr = smConfig.get_ExpandValue(ShowSavedQueryPublicFiltersKey, dataSource);
            bool showPublicBool;
            // An unparseable value leaves showPublicFilters at whatever it held before; it is not
            // reset to true.
            if(bool.TryParse(showPublicStr, out showPublicBool))
            {
                showPublicFilters = showPublicBool;
            }
            initialFilter = smConfig.get_ExpandValue(SavedQueryFilterKey, dataSource);
        }

        private string SavedQueryFilterKey
        {
            get
            {
                return string.Empty;
            }
        }

        private string ShowSavedQueryPublicFiltersKey
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
