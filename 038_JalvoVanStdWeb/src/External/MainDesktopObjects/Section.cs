namespace JalvoVan.Std.Web.External.MainDesktopObjects
{
  /// <summary>
  /// Parts of the main desktop page an add-on can be called for.
  /// </summary>
  public enum Section
  {
    Title,
    Detail,
    TitleActions
  }
}
