using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls.Commands;

namespace JalvoVan.Std.Web.UI.SmartMenu
{
	/// <summary>A bar of commands grouped in named contexts; the commands of the contexts added show.</summary>
	public interface ICommandBar
	{
		event JalvoVan.Std.Web.UI.WebControls.Commands.CommandEventHandler Command;
		void ClearContexts();
		void AddContextByName(string contextName);
		void DataBind();
	}

	/// <summary>
	/// The command bar: the commands defined for its contexts (AddCommand), shown as links for the
	/// contexts added; a click posts back and raises Command with the command's name.
	/// </summary>
	public class CommandBar : WebControl, ICommandBar, IPostBackEventHandler
	{
		private ArrayList commands = new ArrayList();

		public event JalvoVan.Std.Web.UI.WebControls.Commands.CommandEventHandler Command;

		public CommandBar() : base(HtmlTextWriterTag.Div)
		{
		}

		/// <summary>NLS namespace of the commands' captions (their names are the message ids).</summary>
		public string TranslationNamespaceUri
		{
			get { return (string)ViewState["TranslationNamespaceUri"] ?? NlsUtility.WebEditorNamespace; }
			set { ViewState["TranslationNamespaceUri"] = value; }
		}

		private ArrayList Contexts
		{
			get { return (ArrayList)(ViewState["Contexts"] ?? (ViewState["Contexts"] = new ArrayList())); }
		}

		/// <summary>Defines a command of a context, with the caption shown when NLS has none.</summary>
		public void AddCommand(string contextName, string commandName, string caption)
		{
			commands.Add(new string[] { contextName, commandName, caption });
		}

		public void ClearContexts()
		{
			Contexts.Clear();
		}

		public void AddContextByName(string contextName)
		{
			if (!Contexts.Contains(contextName)) Contexts.Add(contextName);
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			if (Command != null) Command(this, new JalvoVan.Std.Web.UI.WebControls.Commands.CommandEventArgs(eventArgument));
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			foreach (string[] command in commands)
			{
				if (!Contexts.Contains(command[0])) continue;
				writer.Write("<a href=\"javascript:" + (Page != null ? Page.ClientScript.GetPostBackEventReference(this, command[1]) : String.Empty) + "\">"
					+ HttpUtility.HtmlEncode(NlsUtility.GetTranslatedMessage(TranslationNamespaceUri, command[1], command[2])) + "</a> ");
			}
		}
	}
}

namespace JalvoVan.Std.Web.UI.WebControls.Commands.CommandBarBinder
{
	using JalvoVan.Std.Web.UI.SmartMenu;

	/// <summary>
	/// Binds a command bar to the control its commands act on: the bar's commands come to OnCommand,
	/// and the binder fills the bar in LoadCommandBarData when bound. CommandBarContexts and
	/// CommandBarCommands name the bar's contexts and commands the binder uses, by their roles.
	/// </summary>
	public class BaseBinder : Control
	{
		protected WebControl control;
		private ICommandBar commandBar;
		private Hashtable commandBarContexts = new Hashtable();
		private Hashtable commandBarCommands = new Hashtable();

		public BaseBinder()
		{
		}

		public BaseBinder(ICommandBar commandBar, WebControl control)
		{
			CommandBar = commandBar;
			this.control = control;
		}

		public ICommandBar CommandBar
		{
			get { return commandBar; }
			set
			{
				if (commandBar != null) commandBar.Command -= OnCommand;
				commandBar = value;
				if (commandBar != null) commandBar.Command += OnCommand;
			}
		}

		public WebControl BoundControl
		{
			get { return control; }
			set { control = value; }
		}

		public Hashtable CommandBarContexts { get { return commandBarContexts; } }
		public Hashtable CommandBarCommands { get { return commandBarCommands; } }

		protected virtual void OnCommand(object sender, CommandEventArgs e)
		{
		}

		protected virtual void LoadCommandBarData()
		{
		}
	}
}
