/*
 * Pairs NLS message keys with the English texts to show when the repository lacks them: each Key
 * class has a Value class whose members carry the same names.
 */
namespace JalvoVan.Std.Web.UI.WebControls.Constants.Nls.Specialized
{
	/// <summary>NLS keys and default texts of the specialized controls.</summary>
	public class CommonKey
	{
		/// <summary>
		/// Given to NlsUtility.GetTranslatedMessage, a key without a dot, such as any here, is
		/// looked up in the Common appendix, and the same-named value is returned when the message
		/// is empty.
		/// </summary>
		protected internal const string NoItemsToShow = "LBLTHEREARENOITEMSTODISPLAY";
		protected internal const string FavoriteSearches = "LBLFAVORITESEARCHES";
		protected internal const string QuickSearch = "LBLQUICKSEARCH";
		protected internal const string Run = "MNIRUN";
	}

	public class CommonValue
	{
		protected internal const string NoItemsToShow = "There are no items to show.";
		protected internal const string FavoriteSearches = "Favorite searches";
		protected internal const string QuickSearch = "Quick search";
		protected internal const string Run = "Run";
	}

	public class HintKey
	{
		protected internal const string SinglePane = "LBLSINGLEPANE";
		protected internal const string MultiPane = "LBLMULTIPANE";
		protected internal const string SendByMail = "LBLSENDBYMAIL";
		protected internal const string Print = "MNIPRINT";
		protected internal const string Help = "MNIHELP";
		protected internal const string ShowHeaders = "LBLSHOWHEADERS";
		protected internal const string HideHeaders = "LBLHIDEHEADERS";
	}

	/// <summary>
	/// Being const, these values are compiled into the code that reads them, so a derived class in
	/// another assembly needs rebuilding to see a change.
	/// </summary>
	public class HintValue
	{
		protected internal const string SinglePane = "Change to Single pane.";
		protected internal const string MultiPane = "Change to Multi pane.";
		protected internal const string SendByMail = "Send by mail";
		protected internal const string Print = "Print...";
		protected internal const string Help = "Help";
		protected internal const string ShowHeaders = "Show Headers";
		protected internal const string HideHeaders = "Hide Headers";
	}
}
