/*
 * Holds an add-on view's title, help texts and context-manager settings as plain serializable
 * properties. None of the properties is validated.
 */
namespace JalvoVan.Std.Web.External.Add
{
	using System;

	using JalvoVan.Std.Interop.JalvoVan.SmApplic;


	using JalvoVan.Std.Web.Internal.Constants;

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
		/// Title, help string and help URL start empty and the context-manager flag starts false.
		/// Help message and context caption stay null until they are assigned.
		/// </summary>
		public View()
		{
			title = string.Empty;
			helpString = string.Empty;
			helpUrl = string.Empty;
			addToContextManager = false;
		}

		#region IView Members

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
		#endregion
	}
}
