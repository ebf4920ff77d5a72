/*
 * Three UpdateObject page sections: Title is 0, Detail is 1 and TitleActions is 2.
 */
namespace JalvoVan.Std.Web.External.UpdateObject
{
  public enum Section
  {
    Title,
    Detail,
    TitleActions
  }
}
