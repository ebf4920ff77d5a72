/*
 * Adapts a ContextIndicator control to IView. Title, HelpUrl and HelpString read and write the
 * indicator's ContextDescription, HelpNavigateUrl and HelpMessage, so their values live on the
 * control. HelpMessage, AddToContextManager and ContextCaption are kept in this object's own
 * fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls.ContextIndicator;

namespace JalvoVan.Std.Web.External
{
	[Serializable]
	public class View : IView 
	{
		bool addToContextManager;
		string contextCaption;
		string helpMessate;
		ContextIndicator contextIndicator;


		/// <summary>
		/// The indicator is not checked; if it is null, the forwarded properties throw
		/// NullReferenceException on first use. ContextCaption starts empty, and HelpMessage starts
		/// null.
		/// </summary>
		public View(ContextIndicator contextIndicator)
		{
			this.contextIndicator = contextIndicator;
			contextCaption = string.Empty;
		}


		public string Title
		{
			get
			{
				return contextIndicator.ContextDescription;
			}
			set
			{
				contextIndicator.ContextDescription = value;
			}
		}

		public string HelpUrl
		{
			get
			{
				return contextIndicator.HelpNavigateUrl;
			}
			set
			{
				contextIndicator.HelpNavigateUrl = value;
			}
		}

		/// <summary>
		/// Maps to the indicator's HelpMessage, not to this class's HelpMessage property, so the
		/// two hold separate values.
		/// </summary>
		public string HelpString
		{
			get
			{
				return contextIndicator.HelpMessage;
			}
			set
			{
				contextIndicator.HelpMessage = value;
			}
		}

		public string HelpMessage
		{
			get
			{
				return helpMessate;
			}
			set
			{
				helpMessate = value;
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
