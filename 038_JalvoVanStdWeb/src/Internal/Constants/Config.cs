/*
 * Defines the configuration namespace and key names for web editor settings: bar visibility, image
 * path, language, help version and customization path.
 */
#region System


#endregion

namespace JalvoVan.Std.Web.Internal.Constants
{
	public class Config
	{
		public const string NamespaceUri = "jalvovan.std.webEditor.config";

		public const string ApplicationBarVisible = "appBarVisible";
		public const string SmartBoxBarVisible = "smartBoxBarVisible";

		public const string ImagePath = "systemImagePath";

		public const string LanguageVersion = "languageVersion";
		public const string LanguageId = "languageId";

		public const string HelpVersion = "helpVersion";

		public const string CustomizationPath = "customizationPath";
	}
}
