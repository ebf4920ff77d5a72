/*
 * Stores the leading-object view settings in plain fields behind pass-through properties.
 * [Serializable] lets the runtime serializers copy an instance, whose fields are all strings and a
 * bool.
 */
using System;

namespace JalvoVan.Std.Web.External.LeadingObject
{
	[Serializable]
	public class View : IView
	{
		private string title;
		private string helpUrl;
		private string helpString;
		private string helpMessage;
		private string contextCaption;
		private bool addToContextManager;

		/// <summary>
		/// Title, HelpString and HelpUrl start empty. HelpMessage and ContextCaption stay null
		/// until a caller sets them.
		/// </summary>
		public View()
		{
			title = string.Empty;
			helpString = string.Empty;
			helpUrl = string.Empty;
			addToContextManager = false;
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		public string HelpUrl
		{
			get
			{
				return helpUrl;
			}
			set
			{
				helpUrl = value;
			}
		}

		public string HelpString
		{
			get
			{
				return helpString;
			}

			set
			{
				helpString = value;
			}
		}

		public string HelpMessage
		{
			get
			{
				return helpMessage;
			}

			set
			{
				helpMessage = value;
			}
		}

		public bool AddToContextManager
		{
			get
			{
				return addToContextManager;
			}

			set
			{
				addToContextManager = value;
			}
		}

		public string ContextCaption
		{
			get
			{
				return contextCaption;
			}
			set
			{
				contextCaption = value;
			}
		}
		

	}
}
