/*
 * Exposes a page's input, output and scenario manager as read-only properties.
 */
namespace JalvoVan.Std.Web
{
  public interface IPageNavigatable
  {
    PageInput PageInput
    {
      get;
    }

    PageOutput PageOutput
    {
      get;
    }

    ScenarioManager ScenarioManager
    {
      get;
    }
  }
}
