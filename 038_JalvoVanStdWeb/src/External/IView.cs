/*
 * Settable view properties: the title, the help url, string and message, and whether and under
 * which caption the view joins the context manager.
 */
namespace JalvoVan.Std.Web.External
{
  public interface IView
  {
    string Title { get; set; }

    string HelpUrl { get; set; }

    string HelpString { get; set; }

    string HelpMessage { get; set; }
    
    bool AddToContextManager { get; set; }

    string ContextCaption { get; set; }
  }
}
