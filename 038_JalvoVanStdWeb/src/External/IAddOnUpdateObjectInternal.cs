/*
 * Lets an add-on update an object for a scenario and report the outcome as a bool.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External
{
  public interface IAddOnUpdateObjectInternal
  {
    bool Update( ISmObject smObjectToUpdate, ScenarioType type, object data );
  }
}
