namespace JalvoVan.Std.Web.External.LeadingObject
{
  /// <summary>
  /// Parts of the leading-object page an add-on can be called for.
  /// </summary>
  public enum Section
  {
    Title,
    Detail,
    TitleActions,
    Content, Context, ContextMenu, DataGrid, General, Menu, Tabs, Toolbar,
    // The grid of the leading object's related objects, under the other name the add-ons use for it.
    Grid = DataGrid
  }
}
