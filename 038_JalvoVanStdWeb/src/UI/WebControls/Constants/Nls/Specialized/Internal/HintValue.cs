/*
 * English hint texts that pair by name with the internal HintKey constants. Each one uses new to
 * hide the base HintValue member of the same name, so code referring to this class gets these
 * texts.
 */
using System;


namespace JalvoVan.Std.Web.UI.WebControls.Constants.Nls.Specialized.Internal
{
	/// <summary>
	/// Summary description for HintValue.
	/// </summary>
	public class HintValue : Constants.Nls.Specialized.HintValue
	{
		protected internal new const string SinglePane = "Change to Single pane.";
		protected internal new const string MultiPane = "Change to Multi pane.";
		protected internal new const string SendByMail = "Send by mail";
		protected internal new const string Print = "Print...";
		protected internal new const string Help = "Help";
		protected internal new const string ShowHeaders = "Show Headers";
		protected internal new const string HideHeaders = "Hide Headers";
	}
}
