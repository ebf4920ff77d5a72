/*
 * Contract that, given a session and a search criteria, picks a display widget or derives an
 * advanced criteria.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using query;

	/// <summary>
	/// @CRITERIA DEFINITION
	/// </summary>
	public interface PPRCriteriaModelWidgetIF
	{
		public String getPreferredWidgetFor(com.quavanex.catjsystem.CATSession iSession, PPRCriteria iCriteria);
		public PPRCriteria getAdvancedCriteriaFrom(com.quavanex.catjsystem.CATSession iSession, PPRCriteria iCriteria);
	}


}
