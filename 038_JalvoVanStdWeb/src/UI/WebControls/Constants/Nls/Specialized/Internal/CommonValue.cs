/*
 * English text constants for common labels, pairing by name with the internal CommonKey constants.
 * Four of them hide inherited base values, and two add show and hide application bar texts.
 */
namespace JalvoVan.Std.Web.UI.WebControls.Constants.Nls.Specialized.Internal
{
	/// <summary>
	/// Summary description for CommonValue.
	/// </summary>
	public class CommonValue  : Constants.Nls.Specialized.CommonValue
	{
		protected internal new const string NoItemsToShow = "There are no items to show.";
		protected internal new const string FavoriteSearches = "Favorite searches";
		protected internal new const string QuickSearch = "Quick search";
		protected internal new const string Run = "Run";
		protected internal const string HideApplicationBar = "Hide Application Bar";
		protected internal const string ShowApplicationBar = "Show Application Bar";
	}
}
