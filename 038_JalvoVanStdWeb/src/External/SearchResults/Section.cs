namespace JalvoVan.Std.Web.External.SearchResults
{
  /// <summary>
  /// Search results have no TitleActions section, unlike the other pages.
  /// </summary>
  public enum Section
  {
    Title,
    Detail,
    Full,
    Content, Objects, Preview, Toolbar, ToolBar = Toolbar,
    // The grid of the found objects, under the names the add-ons use for it.
    Grid = Objects, GridView = Objects
  }
}
