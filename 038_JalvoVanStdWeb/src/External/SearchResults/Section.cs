namespace JalvoVan.Std.Web.External.SearchResults
{
  /// <summary>
  /// Search results have no TitleActions section, unlike the other pages.
  /// </summary>
  public enum Section
  {
    Title,
    Detail
  }
}
