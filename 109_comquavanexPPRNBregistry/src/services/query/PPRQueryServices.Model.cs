/*
 * Resolves an adapter's query result model and criteria model from the class names the adapter
 * registers. Two questions are answered through optional interfaces of the criteria model: whether
 * counting is offered, and which case sensitivity a criteria starts with. A model without the
 * optional interface means no counting and no change to the criteria.
 */
namespace com.quavanex.PPRNBregistry.services.query
{
	using CATSession = com.quavanex.catjsystem.CATSession;
	using com.quavanex.PPRNBbase.interfaces;
	using com.quavanex.PPRNBbase.uid;

	public partial class PPRQueryServices
	{
		/// <summary>The PPRQueryResultModelIF the adapter names in its Impl property PPRQueryResultModel.</summary>
		public static PPRQueryResultModelIF getQueryResultModel(CATSession iSession, string iAdapter)
		{
			assertSession(iSession);
			assertAdapter(iAdapter);
			string className = PPRAdapterModels.className(iSession, iAdapter, "PPRQueryResultModel");
			assertClassName("PPRQueryResultModel", iAdapter, className);
			return (PPRQueryResultModelIF)PPRAdapterModels.instance(iSession, iAdapter, "PPRQueryResultModel", className);
		}

		public static PPRCriteriaModelIF getCriteriaModel(CATSession iSession, string iAdapter)
		{
			assertSession(iSession);
			assertAdapter(iAdapter);
			string className = PPRAdapterModels.className(iSession, iAdapter, "PPRCriteriaModel");
			assertClassName("PPRCriteriaModel", iAdapter, className);
			return (PPRCriteriaModelIF)PPRAdapterModels.instance(iSession, iAdapter, "PPRCriteriaModel", className);
		}

		/// <summary>Counting is offered when the adapter criteria model says so.</summary>
		public static bool supportsCount(CATSession iSession, string iAdapter, string iEnvironment, string iType)
		{
			// The as cast yields null when the criteria model does not implement
			// PPRCriteriaModelCountIF, and that makes the answer false.
			PPRCriteriaModelCountIF model = getCriteriaModel(iSession, iAdapter) as PPRCriteriaModelCountIF;
			// The mask passed is always EZQUERY_ATTRIBUTE_MASK, whatever the caller wants.
			return model != null && model.supportsCount(iSession, iEnvironment, iType, PPRCriteriaModelIF.EZQUERY_ATTRIBUTE_MASK);
		}

		/// <summary>The criteria takes the case sensitivity its adapter model gives for its environment and type.</summary>
		public static void setDefaultCaseSensitivity(CATSession iSession, com.quavanex.PPRNBbase.query.PPRCriteria iCriteria, string iMask)
		{
			// The criteria supplies the adapter, environment and type name, so it must not be
			// null.
			PPRCriteriaModelCaseSensitiveIF model = getCriteriaModel(iSession, iCriteria.getAdapter()) as PPRCriteriaModelCaseSensitiveIF;
			if (model != null)
				iCriteria.setCaseSensitive(model.isCaseSensitive(iSession, iCriteria.getEnvironment(), iCriteria.getTypeName(), iMask));
		}
	}
}
