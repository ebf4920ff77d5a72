using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls.ContextIndicator
{
	/// <summary>The title bar of a view: what the view shows and a link to its help.</summary>
	public class ContextIndicator : BaseWebControl, INamingContainer
	{
		private string Text(string key) { object value = ViewState[key]; return value == null ? string.Empty : (string)value; }

		public string ContextDescription { get { return Text("ContextDescription"); } set { ViewState["ContextDescription"] = value; } }
		public string HelpNavigateUrl { get { return Text("HelpNavigateUrl"); } set { ViewState["HelpNavigateUrl"] = value; } }
		public string HelpMessage { get { return Text("HelpMessage"); } set { ViewState["HelpMessage"] = value; } }

		protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Table; } }

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.WriteEncodedText(ContextDescription);
			writer.RenderEndTag();
			if (HelpNavigateUrl.Length > 0)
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
