/*
 * Exposes revision, state and phase conditions for a query by reading and writing the filters held
 * by the base class. Revision choices are translated between the interface's enum and the store's
 * enum by two private mappings that mirror each other. A value that is set is read back unchanged
 * for CurrentRevision, LastReleased and All.
 */
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanRevisionQueryCondition : BaseFiltersQueryCondition,IRevisionQueryCondition
    {
        public JalvoVanRevisionQueryCondition(IJalvoVanQueryDefinition jalvoVanQueryDefinition)
            : base(jalvoVanQueryDefinition)
        { }

        #region IRevisionQueryCondition Members

        /// <summary>
        /// Revision Filter
        /// </summary>
        public RevisionEffectivityOptionsEnum RevisionFilter
        {
            get
            {
                return GetRevisionFilter(secondClassFilter.RevisionFilter);
            }
            set
            {
               // The second-class and link-class filters both get the same value, but the getter
               // reads only the second-class filter. For example, setting LastReleased stores
               // smReleasedRevision in both filters, and reading maps it back to LastReleased.
               RevisionFilterEnum filter =GetRevisionFilter(value);

                secondClassFilter.RevisionFilter = filter;
                linkClassFilter.RevisionFilter = filter;
            }
        }

        /// <summary>
        /// Maps from the store to the interface: any store value other than latest or released,
        /// including smAllRevisions, reads as All.
        /// </summary>
        private static RevisionEffectivityOptionsEnum GetRevisionFilter(RevisionFilterEnum smRevisionFilterfilter)
        {
            switch (smRevisionFilterfilter)
            {

                 case RevisionFilterEnum.smLatestRevision:
                    return RevisionEffectivityOptionsEnum.CurrentRevision;

                case RevisionFilterEnum.smReleasedRevision:
                    return RevisionEffectivityOptionsEnum.LastReleased;

                default:
                    return RevisionEffectivityOptionsEnum.All;
             
            }
        }

        /// <summary>
        /// Maps from the interface to the store: any option other than CurrentRevision or
        /// LastReleased becomes smAllRevisions.
        /// </summary>
        private static RevisionFilterEnum GetRevisionFilter(RevisionEffectivityOptionsEnum smRevisionFilterfilter)
        {
            switch (smRevisionFilterfilter)
            {

                case RevisionEffectivityOptionsEnum.CurrentRevision:
                    return RevisionFilterEnum.smLatestRevision;

                case RevisionEffectivityOptionsEnum.LastReleased:
                    return RevisionFilterEnum.smReleasedRevision;

                default:
                    return RevisionFilterEnum.smAllRevisions;

            }
        }

      
        /// <summary>
        /// State ID 
        /// </summary>
        public int StateId
        {
            get
            {
                return secondClassFilter.StateID;
            }
            set
            {
                // Unlike the revision filter, the state is set only on the second-class filter,
                // not on the link-class filter.
                secondClassFilter.StateID = value;
            }
        }
        #endregion
        #region IRevisionQueryCondition Members

        public int PhaseId
        {
            get
            {
                return secondClassFilter.PhaseId;
            }
            set
            {
                // The phase is likewise set only on the second-class filter.
                secondClassFilter.PhaseId = value;
            }
        }

        #endregion
    }
}
