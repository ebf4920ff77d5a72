using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls.CustomControls
{
	/// <summary>A text box that the server can make read-only whatever ReadOnly is set to.</summary>
	public class TextBox : System.Web.UI.WebControls.TextBox
	{
		public bool ServerReadOnly
		{
			get { object value = ViewState["ServerReadOnly"]; return value != null && (bool)value; }
			set { ViewState["ServerReadOnly"] = value; }
		}

		public override bool ReadOnly
		{
			get { return ServerReadOnly || base.ReadOnly; }
			set { base.ReadOnly = value; }
		}
	}
}
