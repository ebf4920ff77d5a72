namespace JalvoVan.Std.Web.External.MainDesktopObjects
{
  /// <summary>
  /// Parts of the main desktop page an add-on can be called for.
  /// </summary>
  public enum Section
  {
    Title,
    Detail,
    TitleActions,
    Context, ContextMenu, DataGrid, General, Menu, Navigation, SearchBar, Tabs, TopToolbar, Toolbar, Content,
    // The desktop's grid of objects, under the other name the add-ons use for it.
    GridView = DataGrid
  }
}
