/*
 * Builds a revision effectivity filter definition from three system configuration values: the
 * revision action, the part state and the part phase. Every GetValue call rereads all three and
 * stores them in fields. It then converts the action text to an enum and passes everything to the
 * filter definition factory. The configuration paths depend on filterType; the product view form
 * adds product id and view segments to the super class form.
 */
using JalvoVan.Std.Data;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace JalvoVan.Std.Bom.Model.JalvoVan
{
    public class RevisionFilterPreserve : BaseFilterPreserve, IFilterPreserve
    {
        /// <summary>
        /// These are the accepted action strings. Matching is exact and case-sensitive, because a
        /// C# string switch compares ordinally.
        /// </summary>
        private const string allRevisionsStr = "AllRevisions";
        private const string latestRevisionStr = "Latest";
        private const string lastRevisionStr = "Last";

        private string actions = string.Empty;
        private string partPhase = string.Empty;
        private string partState = string.Empty;

        public RevisionFilterPreserve(ISmSession smSession, IFilterDefinitionFactory factory, string[] dataSource, IBomFormats formats) :  base(factory, dataSource, formats, smSession.Config)
        {
        }

        public override IFilterDefinition GetValue()
        {
            return GetFromSysConfig();
        }

        private IFilterDefinition GetFromSysConfig()
        {
            // Each read overwrites its field, so values from an earlier call never carry over into
            // a later one.
            actions = this.smConfig.get_ExpandValue(RevisionFilterKey, dataSource);
            partState = this.smConfig.get_ExpandValue(RevisionPartStateKey, dataSource);
            partPhase = this.smConfig.get_ExpandValue(RevisionPartPhaseKey, dataSource);
            return CreateFilterDefinition();
        }

        private IFilterDefinition CreateFilterDefinition()
        {
            // This local shadows the field of the same name; this.actions is the raw text just
            // read.
            RevisionEffectivityOptionsEnum actions = StringToRevisionEnum(this.actions);
            return filterDefinitionFactory.GetRevisionEffectivity(partState, partPhase, actions);
        }

        private string RevisionFilterKey
        {
            get
            {
                string val = string.Empty;
                // Only the SuperClass and ProductView filter types produce a path. The same
                // pattern repeats in the phase and state keys below.
                switch (filterType)
                {
                    case FilterTypeEnum.SuperClass:
                        val = "$User\\Tree Filter-$SuperClassId\\RevisionFilter";
                        break;
                    case FilterTypeEnum.ProductView:
                        val = "$User\\Tree Filter-$SuperClassId-$ProductId-$ProductView\\RevisionFilter";
                        break;
                }
                return val;
            }
        }

        private string RevisionPartPhaseKey
        {
            get
            {
                string val = string.Empty;
                switch (filterType)
                {
                    case FilterTypeEnum.SuperClass:
                        val = "$User\\Tree Filter-$SuperClassId\\PhaseFilter";
                        break;
                    case FilterTypeEnum.ProductView:
                        val = "$User\\Tree Filter-$SuperClassId-$ProductId-$ProductView\\PhaseFilter";
                        break;
                }
                return val;
            }
        }

        private string RevisionPartStateKey
        {
            get
            {
                string val = string.Empty;
                switch (filterType)
                {
                    case FilterTypeEnum.SuperClass:
                        val = "$User\\Tree Filter-$SuperClassId\\StateFilter";
                        break;
                    case FilterTypeEnum.ProductView:
                        val = "$User\\Tree Filter-$SuperClassId-$ProductId-$ProductView\\StateFilter";
                        break;
                }
                return val;
            }
        }

        private RevisionEffectivityOptionsEnum StringToRevisionEnum(string action)
        {
            switch (action)
            {
                case allRevisionsStr:
                    return RevisionEffectivityOptionsEnum.AllRevisions;
                case latestRevisionStr:
                    return RevisionEffectivityOptionsEnum.Latest;
                case lastRevisionStr:
                    return RevisionEffectivityOptionsEnum.Last;
            }
            // Any other text, including null or "latest" in lower case, falls back to
            // AllRevisions. For example, "Last" gives Last.
            return RevisionEffectivityOptionsEnum.AllRevisions;
        }
    }
}
