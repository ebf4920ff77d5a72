/*
 * Holds the display settings of a delete-object view in plain fields. These are a title, a help
 * link, two help texts, a context caption and a flag for adding the view to the context manager.
 * Each property reads or writes its own field without checks, so the setters can be called in any
 * order.
 */
namespace JalvoVan.Std.Web.External.DeleteObject
{
	public class View : IView
	{
		private string title;
		private string helpUrl;
		private string helpString;
		private string helpMessage;
		private string contextCaption;

		private bool addToContextManager;

		/// <summary>
		/// Title, HelpString and HelpUrl start as empty strings. HelpMessage and ContextCaption are
		/// not set here and read null until assigned.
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
