using System;
using System.Configuration;
using System.Web;

namespace JalvoVan.Std.Web
{
	/// <summary>Settings of the web application the controls run in.</summary>
	public class ApplicationUtility
	{
		/// <summary>appSetting: "true" when the application's style sheet defines the Default* CSS classes.</summary>
		public const string DefaultStyleDefinedKey = "JalvoVan.Std.Web.DefaultStyleDefined";

		/// <summary>Whether the controls take the Default* CSS classes.</summary>
		public static bool IsDefaultStyleDefined
		{
			get { return string.Equals(ConfigurationManager.AppSettings[DefaultStyleDefinedKey], "true", StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>The extension of the application's pages, without its dot.</summary>
		public static string GetPagesExtension()
		{
			return "aspx";
		}

		/// <summary>The URL of the system images folder (webEditor configuration, systemImagePath), ending in its separator.</summary>
		public static string GetSystemImagePath()
		{
			return Internal.Constants.Global.ImagesFolder;
		}
	}

	/// <summary>What the requesting browser can render.</summary>
	public class BrowserUtility
	{
		/// <summary>Div layout needs CSS1 and W3C DOM (every current browser; old Netscape 4 lacks it).</summary>
		public static bool IsDivSupported(HttpBrowserCapabilities browser)
		{
			return browser == null || browser.W3CDomVersion.Major >= 1;
		}
	}

	/// <summary>Objects kept for the user's session under a key.</summary>
	public class ObjectStorage
	{
		public static object Retrieve(string key) { return HttpContext.Current.Session[key]; }
		public static void Store(string key, object value) { HttpContext.Current.Session[key] = value; }
		public static void Remove(string key) { HttpContext.Current.Session.Remove(key); }
	}
}
