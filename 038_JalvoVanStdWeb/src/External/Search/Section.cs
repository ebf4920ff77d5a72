/*
 * Search page sections; ToolBar has Toolbar's value 11, so the two names compare equal.
 */
namespace JalvoVan.Std.Web.External.Search
{
  public enum Section
  {
    Title,
    Detail,
    TitleActions,
    Buttons, Context, Criteria, General, Menu, Options, SearchBar, SearchResults, Toolbar, ToolBar = Toolbar
  }
}
