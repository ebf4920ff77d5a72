/*
 * Defines the style class names for the default context, context navigator, current data and help
 * message, and for active and inactive states.
 */
namespace JalvoVan.Std.Web.Internal.Constants
{
	public class StyleSheet
	{
		public const string DefaultContext = "DefaultContext";
		public const string DefaultContextNavigator = "DefaultContextNavigator";

		public const string DefaultCurrentData = "DefaultCurrentData";
		public const string DefaultHelpMessage = "DefaultHelpMessage";

		public const string DefaultActive = "DefaultActive";
		public const string DefaultInactive = "DefaultInactive";
	}
}
