/*
 * Holds the object-report view settings in plain fields. Every property reads or writes its own
 * field with no validation, and nothing depends on the order in which they are set.
 */
namespace JalvoVan.Std.Web.External.ObjectReport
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
		/// Title, HelpString and HelpUrl begin empty. HelpMessage and ContextCaption begin null and
		/// stay so until assigned.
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
