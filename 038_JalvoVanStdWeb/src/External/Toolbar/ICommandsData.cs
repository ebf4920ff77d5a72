/*
 * Gives a toolbar add-on the commands, session, host view parameter and add-on manager, plus the
 * page's toolbar table cell and the hyperlinks for the current project and for logout.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.Toolbar
{
  public interface ICommandsData
  {
    ICommands Commands { get; }
    
    ISmSession SmSession { get; }
    
    string HostApplicationViewParameter { get; }

    IAddOnManager AddOnManager { get; }

    HtmlTableCell ToolbarHtmlTableCell { get; }
    
    System.Web.UI.WebControls.HyperLink CurrentProjectHyperLink { get; }
    
    HyperLink LogoutHyperLink { get; }
  }
}
