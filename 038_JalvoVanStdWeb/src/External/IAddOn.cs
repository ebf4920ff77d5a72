/*
 * Add-on entry points; each call takes a scenario type and untyped data for it.
 */
namespace JalvoVan.Std.Web.External
{
  public interface IAddOn
  {
    void UpdateCommands(ScenarioType type, object data);

    void UpdateView(ScenarioType type, object data);
  }
}
