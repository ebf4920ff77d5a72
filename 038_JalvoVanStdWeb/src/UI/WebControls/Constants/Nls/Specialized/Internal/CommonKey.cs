/*
 * Resource key constants for common labels used by the internal web controls. The new modifier
 * hides four keys inherited from the base CommonKey and adds two application bar keys.
 */
namespace JalvoVan.Std.Web.UI.WebControls.Constants.Nls.Specialized.Internal
{
	/// <summary>
	/// Summary description for CommonKey.
	/// </summary>
	public class CommonKey : Constants.Nls.Specialized.CommonKey
	{
		protected internal new const string NoItemsToShow = "LBLTHEREARENOITEMSTODISPLAY";
		protected internal new const string FavoriteSearches = "LBLFAVORITESEARCHES";
		protected internal new const string QuickSearch = "LBLQUICKSEARCH";
		protected internal new const string Run = "MNIRUN";
		protected internal const string HideApplicationBar = "LBLHIDEAPPLICATIONBAR";
		protected internal const string ShowApplicationBar = "LBLSHOWAPPLICATIONBAR";
	}
}
