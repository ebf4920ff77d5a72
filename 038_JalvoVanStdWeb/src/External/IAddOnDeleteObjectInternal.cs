/*
 * Lets an add-on answer whether an object may be deleted, and delete it; both calls return a bool.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External
{
  public interface IAddOnDeleteObjectInternal
  {
    bool IsDeleteAllowed( ISmObject smObjectToDelete, ScenarioType type, object data );
    
    bool Delete( ISmObject smObjectToDelete, ScenarioType type, object data );
  }
}
