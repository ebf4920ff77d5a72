/*
 * Resource key constants for control hints such as pane switching, mail, print, help and header
 * toggling. Every constant here uses new to hide the inherited base HintKey member of the same
 * name.
 */
namespace JalvoVan.Std.Web.UI.WebControls.Constants.Nls.Specialized.Internal
{
	/// <summary>
	/// Summary description for HintKey.
	/// </summary>
	public class HintKey : Constants.Nls.Specialized.HintKey
	{
		protected internal new const string SinglePane = "LBLSINGLEPANE";
		protected internal new const string MultiPane = "LBLMULTIPANE";
		protected internal new const string SendByMail = "LBLSENDBYMAIL";
		protected internal new const string Print = "MNIPRINT";
		protected internal new const string Help = "MNIHELP";
		protected internal new const string ShowHeaders = "LBLSHOWHEADERS";
		protected internal new const string HideHeaders = "LBLHIDEHEADERS";
	}
}
