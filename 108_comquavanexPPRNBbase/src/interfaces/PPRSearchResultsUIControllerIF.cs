namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using query;
	/// <summary>
	/// Allow to control Search UI.
	/// This is meant to be overrided by second level model
	/// </summary>
	public interface PPRSearchResultsUIControllerIF
	{
		/// <summary>
		/// Returns the command for the top widget of the search results for these criteria.
		/// </summary>
		public String getTopWidgetCommand(com.quavanex.catjsystem.CATSession iSession, PPRCriteria iCriteria);
	}


}
