/*
 * Keeps the main-desktop view settings in fields behind simple properties. Being [Serializable],
 * the whole object can be copied by the runtime serializers, because its fields are only strings
 * and a bool.
 */
using System;

namespace JalvoVan.Std.Web.External.MainDesktopObjects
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
		/// Three strings start empty. HelpMessage and ContextCaption are left null until assigned.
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
