using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls.ContextIndicator
{
	/// <summary>
	/// Summary description for CommandsStyle.
	/// </summary>
	public class CommandsStyle: TableItemStyle
	{
		public CommandsStyle():base() {}
		public CommandsStyle(StateBag state):base(state){}
	}
}
