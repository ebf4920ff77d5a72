/*
 * Supplies an add-on's toolbar url and preview url as strings.
 */
namespace JalvoVan.Std.Web.External
{
  public interface IAddOnUrlInternal
  {
    string GetToolbarUrl();
    
    string GetPreviewUrl();
  }
}
