using System;

namespace JalvoVan.Std.Web
{
	/// <summary>The kinds of page flows that host-application add-ons take part in.</summary>
	public enum ScenarioType
	{
		Add, Search, PreSearch, SearchResults, MainDesktop, MainDesktopObject, MainDesktopObjects, LeadingObject,
		LeadingObjectsList, ObjectReport, ProfileCard, UpdateObject, DeleteObject, Toolbar, Save, CatiaObject, CatiaSearchResults, FramesetRowSize
	}

	/// <summary>A page flow (normal, dialog or wizard) that pages keep across their requests.</summary>
	[Serializable]
	public abstract class Scenario
	{
	}

	/// <summary>Parameters of a page's URL by name (a missing one reads null).</summary>
	[Serializable]
	public class PageParametersCollection : System.Collections.Specialized.NameValueCollection
	{
		public PageParametersCollection()
		{
		}

		protected PageParametersCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>The URL with the parameters appended to its query.</summary>
		public string AppendTo(string url)
		{
			System.Text.StringBuilder query = new System.Text.StringBuilder(url);
			char separator = url.IndexOf('?') < 0 ? '?' : '&';
			foreach (string name in AllKeys)
			{
				query.Append(separator).Append(System.Web.HttpUtility.UrlEncode(name)).Append('=').Append(System.Web.HttpUtility.UrlEncode(this[name]));
				separator = '&';
			}
			return query.ToString();
		}
	}

	/// <summary>The parameters a page was opened with (its query).</summary>
	[Serializable]
	public class PageInput
	{
		private PageParametersCollection parameters = new PageParametersCollection();

		public PageInput()
		{
			System.Web.HttpContext context = System.Web.HttpContext.Current;
			if (context != null)
			{
				parameters.Add(context.Request.QueryString);
			}
		}

		public PageParametersCollection Parameters
		{
			get { return parameters; }
		}

		/// <summary>The URL of a frame of the page: the frame's page opened with the page's own parameters.</summary>
		public string CreateFrameUrl(string url)
		{
			return parameters.AppendTo(url);
		}

		/// <summary>The name of a frame of the page.</summary>
		public string CreateFrameName(string name)
		{
			return name;
		}
	}

	/// <summary>What a page hands on to the page it navigates to: that page and its parameters.</summary>
	[Serializable]
	public class PageOutput
	{
		private PageParametersCollection parameters = new PageParametersCollection();
		private string navigateUrl = String.Empty;

		public PageParametersCollection Parameters
		{
			get { return parameters; }
		}

		public string NavigateUrl
		{
			get { return navigateUrl; }
			set { navigateUrl = value; }
		}

		public string GenerateNavigateUrl()
		{
			return parameters.AppendTo(navigateUrl);
		}
	}

	/// <summary>Keeps the scenario of a page flow.</summary>
	public class ScenarioManager
	{
	}

	/// <summary>What the pages offer the add-ons of a host application.</summary>
	public interface IAddOnManager
	{
		/// <summary>The view parameter of the host application the pages run for.</summary>
		string HostApplicationViewParameter { get; }
		string CustomCallbackScript { get; }
		/// <summary>The URL of a page of the pages with its parameters, keeping the host application's view parameter.</summary>
		string GenerateNavigateUrl(string url, PageParametersCollection parameters);
		string GenerateNavigateUrl(string url, PageParametersCollection parameters, bool isPopup);
	}

	/// <summary>The command bar of a page, as add-ons fill it.</summary>
	public interface ICommands
	{
		JalvoVan.Std.Interop.JalvoVan.SmartMenu.ISmMenuItems HardCodedMenuItems { get; set; }
		void AddContext(string contextName);
		void RemoveContext(string contextName);
		void ClearContexts();
		void SetCommandUrl(string commandName, string url, string target, bool enabled);
		/// <summary>The command sends the event with the parameters (name/value, may be null) to the host application.</summary>
		void SetCallback(string commandName, string eventName, bool enabled, System.Collections.Specialized.NameValueCollection parameters = null);
	}
}
