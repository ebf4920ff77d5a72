using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.UI;

namespace JalvoVan.Std.Web
{
	/// <summary>
	/// Sends an event with its parameters from a page to the host application that shows the pages in its
	/// browser, when the page has loaded: through the host's own callback script (the add-on manager's
	/// CustomCallbackScript, a function taking the event name and the parameters) or else the browser's
	/// window.external.Callback; then closes the window if asked.
	/// </summary>
	public class Callback : Control
	{
		private string eventName = String.Empty;
		private string customCallbackScript = String.Empty;
		private bool closeWindow;
		private NameValueCollection parameters = new NameValueCollection();

		public string EventName
		{
			get { return eventName; }
			set { eventName = value; }
		}

		public NameValueCollection Parameters
		{
			get { return parameters; }
		}

		public string CustomCallbackScript
		{
			get { return customCallbackScript; }
			set { customCallbackScript = value; }
		}

		public bool CloseWindow
		{
			get { return closeWindow; }
			set { closeWindow = value; }
		}

		/// <summary>The script that sends the event: function(eventName, parameters object).</summary>
		public string GetCallbackScript()
		{
			StringBuilder script = new StringBuilder("(");
			script.Append(String.IsNullOrEmpty(customCallbackScript) ? "window.external.Callback" : customCallbackScript);
			script.Append(")(").Append(HttpUtility.JavaScriptStringEncode(eventName, true)).Append(", {");
			for (int i = 0; i < parameters.Count; i++)
			{
				script.Append(i == 0 ? "" : ", ").Append(HttpUtility.JavaScriptStringEncode(parameters.GetKey(i), true))
					.Append(": ").Append(HttpUtility.JavaScriptStringEncode(parameters[i], true));
			}
			script.Append("});");
			if (closeWindow) script.Append(" window.close();");
			return script.ToString();
		}

		/// <summary>Sends the event when the page has loaded in the browser.</summary>
		public void ApplyOnLoadCallback()
		{
			ClientScriptHelper helper = ClientScriptHelper.GetCurrent(Page);
			int n = 0;
			while (helper.IsStartupScriptRegistered("Callback" + n)) n++;
			helper.RegisterStartupScript("Callback" + n, "window.setTimeout(function () { " + GetCallbackScript() + " }, " + n + ");", true);
		}
	}
}
