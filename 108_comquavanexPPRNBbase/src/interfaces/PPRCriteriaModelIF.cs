namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using exception;

	/// <summary>
	/// ------------------------------------------------------------------------
	/// QUICK SEARCH
	/// This interface defines all the methods related to QUERY. The quick search feature takes
	/// criteria like containing string, searching insensitive case, wild card search only.
	/// There is no fine tunining (Environment, Type or Properties as criteria)
	/// </summary>
	public interface PPRCriteriaModelIF
	{
		/// <summary>
		/// Mask names passed as iMask to getAttributesDefinition; each one selects a different set
		/// of attribute definitions.
		/// </summary>
		public const string EZQUERY_ATTRIBUTE_MASK = "EZQUERY";
		public const string QUERY_ATTRIBUTE_MASK = "QUERY";

		//////////////////////////////////////////////
		// Methods related to global Query
		//////////////////////////////////////////////

		/**
		 * The purpose of those methods is to provide a list of Environments/Types supporting the query subfeature
		 *
		 */
		public PPRNLSStringArrayIF getEnvironmentList(com.quavanex.catjsystem.CATSession iSession);

		/// <summary>
		/// Takes an environment name, so an environment must be chosen before its types can be
		/// listed.
		/// </summary>
		public PPRNLSStringArrayIF getTypeList(com.quavanex.catjsystem.CATSession iSession, String selectedEnvironment);

		/// <summary>
		/// The result depends on environment, type and mask together, for example with
		/// QUERY_ATTRIBUTE_MASK as the mask.
		/// </summary>
		public PPRAttributesDefinitionIF getAttributesDefinition(com.quavanex.catjsystem.CATSession iSession, String selectedEnvironment, String selectedType, String iMask);

		//////////////////////////////////////////////
		// Methods related to quick search
		//////////////////////////////////////////////
		/**
		 * The purpose of this methods is to provide a list of quick search of types supported
		 *
		 */
		public PPRNLSStringArrayIF getQuickSearchTypeList(com.quavanex.catjsystem.CATSession iSession);


		/**
		 * Returns the Environment and Type for the quick search type provided in the iQuickSearch list
		 *
		 */
		public String[] getQuickSearchEnvironmentAndType(com.quavanex.catjsystem.CATSession iSession, String iQuickSearchType);

	}

}
