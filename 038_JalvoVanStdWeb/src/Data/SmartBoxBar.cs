/*
 * Reads and writes the smart box bar's visibility flag through the configuration instance fetched
 * for the current session's Usid, and saves the configuration after every change.
 */
namespace JalvoVan.Std.Web.Data
{
	using System;

	using JalvoVan.Std.Foundation;

	using JalvoVan.Std.Web.Internal.Constants;

	public class SmartBoxBar
	{
		private static JalvoVan.Std.Foundation.Configuration Config
		{
			get
			{
				return JalvoVan.Std.Foundation.Configuration.GetInstance(JalvoVan.Std.Foundation.UserInfo.GetInstance().SessionInfo.Usid);
			}
		}

		public static bool Visible 
		{
			get 
			{
				object o = Config[ Internal.Constants.Config.NamespaceUri, Internal.Constants.Config.SmartBoxBarVisible];
				// A missing setting (null) converts to false, so the bar counts as hidden until it
				// is set.
				return Convert.ToBoolean ( o );
			}
			set 
			{
				Config[ Internal.Constants.Config.NamespaceUri, Internal.Constants.Config.SmartBoxBarVisible] = value;
				Config.SaveChanges ();
			}
		}
	}
}
