using System;
using System.Web.UI;

namespace JalvoVan.Std.Web
{
	/// <summary>The client scripts of one page (its ClientScriptManager).</summary>
	public class ClientScriptHelper
	{
		private Page page;

		private ClientScriptHelper(Page page)
		{
			this.page = page;
		}

		public static ClientScriptHelper GetCurrent(Page page)
		{
			return new ClientScriptHelper(page);
		}

		public Page Page
		{
			get { return page; }
		}

		public void RegisterStartupScript(string key, string script, bool addScriptTags)
		{
			page.ClientScript.RegisterStartupScript(typeof(ClientScriptHelper), key, script, addScriptTags);
		}

		public bool IsStartupScriptRegistered(string key)
		{
			return page.ClientScript.IsStartupScriptRegistered(typeof(ClientScriptHelper), key);
		}

		public void RegisterClientScriptInclude(string key, string url)
		{
			page.ClientScript.RegisterClientScriptInclude(typeof(ClientScriptHelper), key, url);
		}
	}

	/// <summary>The suite's own client script files, served from the web application's Scripts folder.</summary>
	public class ScriptUtility
	{
		public const string SystemScriptsFolder = "~/Scripts/";

		public static void RegisterSystemJavaScriptFile(ClientScriptHelper clientScriptHelper, string key, string fileName)
		{
			clientScriptHelper.RegisterClientScriptInclude(key, clientScriptHelper.Page.ResolveUrl(SystemScriptsFolder + fileName));
		}

		/// <summary>Functions that behave the same in every browser (events, elements by id).</summary>
		public static void RegisterCrossBrowserFunctionsScript(ClientScriptHelper clientScriptHelper)
		{
			RegisterSystemJavaScriptFile(clientScriptHelper, "JalvoVan_CrossBrowser", "CrossBrowser.js");
		}

		/// <summary>JalvoVan_Navigation: finding the page's frames by name or by a function they define.</summary>
		public static void RegisterNavigationScript(ClientScriptHelper clientScriptHelper)
		{
			RegisterSystemJavaScriptFile(clientScriptHelper, "JalvoVan_Navigation", "Navigation.js");
		}
	}
}
