namespace JalvoVan.Std.Web.External.LeadingObject
{
  /// <summary>
  /// Parts of the leading-object page an add-on can be called for.
  /// </summary>
  public enum Section
  {
    Title,
    Detail,
    TitleActions
  }
}
