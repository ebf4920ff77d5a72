/*
 * Runs a criteria query for a session: a caller can count the matches, fetch a range of them, load
 * one object by its UID string, or get attribute definitions for an environment and type.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using exception;
	using query;

	public interface PPRQueryResultModelIF 
	{
		/// <summary>
		/// Named mask strings; getAttributesDefinition below takes its mask as a plain string in
		/// iMask.
		/// </summary>
		public const string FOCAL_DATA_ATTRIBUTE_MASK = "FOCAL_DATA";
		public const string READ_ATTRIBUTE_MASK = "READ";
		public const string LIST_ATTRIBUTE_MASK = "LIST";

			public PPRAttributesDefinitionIF getAttributesDefinition(com.quavanex.catjsystem.CATSession iSession,
															 String iEnvironment,
															 String iType,
															 String iMask) ;

			public int getQueryObjectsCount(com.quavanex.catjsystem.CATSession iSession, PPRCriteria criteria) ;

			public PPRQueryObjectsIF getQueryObjects(com.quavanex.catjsystem.CATSession iSession,
											 PPRCriteria criteria,
											 int startRange,
											 int endRange);
			public PPRObjectModelIF getObject(com.quavanex.catjsystem.CATSession iSession,
											 String iPortalUID);

	}

}
