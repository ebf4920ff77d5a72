/*
 * Divider orientation: Horizontal is 0 and Vertical is 1.
 */
namespace JalvoVan.Std.Web.UI.WebControls.Divider
{
  public enum DisplayMode
  {
    Horizontal, 
    Vertical
  }
}
