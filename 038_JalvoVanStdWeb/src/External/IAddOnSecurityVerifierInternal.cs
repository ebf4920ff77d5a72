/*
 * Answers whether the user is authorized for an operation, given by a short id, on one object.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Web.External.UpdateObject;

namespace JalvoVan.Std.Web.External
{
  public interface IAddOnSecurityVerifierInternal
  {
    bool IsUserAuthorized( ISmObject smObject, short operationId);
  }
}
