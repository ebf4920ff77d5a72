/*
 * Appends a script handler to an HTML event attribute of a server control, with one overload for
 * WebControl and one for HtmlControl that share the same logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalvoVan.Std.SessionManagement;

using JalvoVan.Std.Security;

namespace JalvoVan.Std.Web.ClientSide
{
	public class Utilities
	{
		#region Methods
		public static void AddEventHandler(WebControl control, String eventName, String eventHandler)
		{
			// A missing or empty attribute gets the handler plus ";", while an existing value gets
			// ";" and then the handler. For example, adding "a()" and then "b()" yields
			// "a();;b()".
			if (control.Attributes[eventName] == null)
			{
				control.Attributes.Add(eventName, eventHandler + ";");
			}
			else
			{
				if (control.Attributes[eventName] == String.Empty)
				{
					control.Attributes[eventName] = eventHandler + ";";
				}
				else
				{
					control.Attributes[eventName] = control.Attributes[eventName] + ";" + eventHandler;
				}
			}
		}

		public static void AddEventHandler(HtmlControl control, String eventName, String eventHandler)
		{
			if (control.Attributes[eventName] == null)
			{
				control.Attributes.Add(eventName, eventHandler + ";");
			}
			else
			{
				if (control.Attributes[eventName] == String.Empty)
				{
					control.Attributes[eventName] = eventHandler + ";";
				}
				else
				{
					control.Attributes[eventName] = control.Attributes[eventName] + ";" + eventHandler;
				}
			}
		}

		#endregion

		#region Constructor
		public Utilities()
		{
		}
		#endregion
	}
}
