/*
 * Read-only DeleteObject view data: the section, an editable view, the session, the host view
 * parameter and an untyped custom data object.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.DeleteObject
{
  public interface IViewData
  {
    Section Section { get; }

    IView View { get; }

    ISmSession SmSession { get; }

    string HostApplicationViewParameter { get; }

    object CustomData { get; }
  }
}
