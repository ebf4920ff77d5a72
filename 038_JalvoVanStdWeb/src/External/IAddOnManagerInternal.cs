/*
 * Returns the host application's add-on as an IAddOn through one getter.
 */
namespace JalvoVan.Std.Web.External
{
  public interface IAddOnManagerInternal
  {
    IAddOn GetHostApplicationAddOn();
  }
}
