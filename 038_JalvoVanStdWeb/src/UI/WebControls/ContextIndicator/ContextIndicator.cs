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
	/// neither posts back and raises Command). As the add-ons fill it (ICommands), a command given a URL or a
	/// callback that is no hard-coded item shows after them, captioned by its NLS message.</summary>
	public class ContextIndicator : BaseWebControl, INamingContainer, IPostBackEventHandler, ICommands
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

		/// <summary>The menu contexts added to the bar (the groups its commands belong to).</summary>
		private readonly StringCollection contexts = new StringCollection();

		public void AddContext(string contextName) { if (!contexts.Contains(contextName)) contexts.Add(contextName); }
		public void RemoveContext(string contextName) { contexts.Remove(contextName); }
		public void ClearContexts() { contexts.Clear(); }

		/// <summary>The command links to the URL in the target frame; a disabled command is left out.</summary>
		public void SetCommandUrl(string commandName, string url, string target, bool enabled)
		{
			if (enabled) commandsUrlTarget.Add(commandName, url, target ?? string.Empty);
			else commandsUrlTarget.Remove(commandName);
		}

		public void SetCallback(string commandName, string eventName, bool enabled, NameValueCollection parameters = null)
		{
			if (!enabled)
			{
				commandsUrlTarget.Remove(commandName);
				return;
			}
			Callback callback = new Callback();
			callback.Page = Page;
			callback.EventName = eventName;
			if (parameters != null) callback.Parameters.Add(parameters);
			commandsUrlTarget.Add(commandName, "javascript:" + callback.GetCallbackScript(), string.Empty);
		}

		private bool IsHardCoded(string commandId)
		{
			for (int i = 0; HardCodedMenuItems != null && i < HardCodedMenuItems.Count; i++)
				if (HardCodedMenuItems[i].CommandId == commandId) return true;
			return false;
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
			foreach (DictionaryEntry command in commandsUrlTarget)
			{
				string commandId = (string)command.Key;
				string[] urlTarget = (string[])command.Value;
				if (IsHardCoded(commandId)) continue;
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.AddAttribute(HtmlTextWriterAttribute.Href, urlTarget[0]);
				if (urlTarget[1].Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Target, urlTarget[1]);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, commandId);
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.WriteEncodedText(NlsUtility.GetTranslatedMessage(commandId, commandId));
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
