using System.Collections;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Interop.JalvoVan.SmartMenu;

namespace JalvoVan.Std.Web.UI.WebControls.ContextIndicator
{
	/// <summary>The URL and target frame of the commands of a command bar, by command id.</summary>
	public class CommandsUrlTarget : Hashtable
	{
		public void Add(string commandId, string url, string target)
		{
			this[commandId] = new string[] { url, target };
		}
	}

	/// <summary>The title bar of a view: what the view shows, a link to its help and the view's command bar
	/// (the hard-coded menu items, each linked to its URL or to its callback to the host application; one with
	/// neither posts back and raises Command).</summary>
	public class ContextIndicator : BaseWebControl, INamingContainer, IPostBackEventHandler
	{
		public event JalvoVan.Std.Web.UI.WebControls.Commands.CommandEventHandler Command;

		public void RaisePostBackEvent(string eventArgument)
		{
			if (Command != null) Command(this, new JalvoVan.Std.Web.UI.WebControls.Commands.CommandEventArgs(eventArgument));
		}

		private string Text(string key) { object value = ViewState[key]; return value == null ? string.Empty : (string)value; }

		public string ContextDescription { get { return Text("ContextDescription"); } set { ViewState["ContextDescription"] = value; } }
		public string HelpNavigateUrl { get { return Text("HelpNavigateUrl"); } set { ViewState["HelpNavigateUrl"] = value; } }
		public string HelpMessage { get { return Text("HelpMessage"); } set { ViewState["HelpMessage"] = value; } }

		public bool ShowHelp { get { object v = ViewState["ShowHelp"]; return v == null || (bool)v; } set { ViewState["ShowHelp"] = value; } }
		public bool ShowPaneMode { get { object v = ViewState["ShowPaneMode"]; return v == null || (bool)v; } set { ViewState["ShowPaneMode"] = value; } }
		public bool ShowPrint { get { object v = ViewState["ShowPrint"]; return v == null || (bool)v; } set { ViewState["ShowPrint"] = value; } }
		public bool ShowSendMail { get { object v = ViewState["ShowSendMail"]; return v == null || (bool)v; } set { ViewState["ShowSendMail"] = value; } }
		public string CommandBarIconsPath { get { return Text("CommandBarIconsPath"); } set { ViewState["CommandBarIconsPath"] = value; } }

		private readonly CommandsUrlTarget commandsUrlTarget = new CommandsUrlTarget();
		public CommandsUrlTarget CommandsUrlTarget { get { return commandsUrlTarget; } }
		public ISmMenuItems HardCodedMenuItems { get; set; }

		/// <summary>The command sends the event (with the parameters) to the host application through the add-on manager's callback script.</summary>
		public void CommandsSetCallback(Page page, string commandId, string eventName, bool closeWindow, NameValueCollection parameters, IAddOnManager addOnManager)
		{
			Callback callback = new Callback();
			callback.Page = page;
			callback.EventName = eventName;
			callback.CloseWindow = closeWindow;
			callback.CustomCallbackScript = addOnManager.CustomCallbackScript;
			if (parameters != null) callback.Parameters.Add(parameters);
			commandsUrlTarget.Add(commandId, "javascript:" + callback.GetCallbackScript(), string.Empty);
		}

		protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Table; } }

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.WriteEncodedText(ContextDescription);
			writer.RenderEndTag();
			for (int i = 0; HardCodedMenuItems != null && i < HardCodedMenuItems.Count; i++)
			{
				ISmMenuCommand command = HardCodedMenuItems[i];
				string[] urlTarget = (string[])commandsUrlTarget[command.CommandId];
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				if (urlTarget != null)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Href, urlTarget[0]);
					if (urlTarget[1].Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Target, urlTarget[1]);
				}
				else if (Page != null)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:" + Page.ClientScript.GetPostBackEventReference(this, command.CommandId));
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Id, command.CommandId);
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				if (!string.IsNullOrEmpty(command.Image))
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Src, CommandBarIconsPath + command.Image);
					writer.RenderBeginTag(HtmlTextWriterTag.Img);
					writer.RenderEndTag();
				}
				writer.WriteEncodedText(command.Text);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			if (ShowHelp && HelpNavigateUrl.Length > 0)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.AddAttribute(HtmlTextWriterAttribute.Href, HelpNavigateUrl);
				writer.AddAttribute(HtmlTextWriterAttribute.Title, HelpMessage);
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.WriteEncodedText(HelpMessage.Length > 0 ? HelpMessage : "?");
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}
}
