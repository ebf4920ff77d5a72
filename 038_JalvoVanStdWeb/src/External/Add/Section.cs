/*
 * Page sections of the Add scenario; ToolBar has Toolbar's value 7, so the two names compare
 * equal.
 */
namespace JalvoVan.Std.Web.External.Add
{
  public enum Section
  {
    Title,
    Detail,
    TitleActions,
    Buttons, Content, Context, Document, Toolbar, ToolBar = Toolbar
  }
}
