/*
 * Read-only UpdateObject view data: the section, an editable view, the session and the host view
 * parameter.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.UpdateObject
{
  public interface IViewData
  {
    Section Section { get; }

    IView View { get; }

    ISmSession SmSession { get; }

    string HostApplicationViewParameter { get; }
  }
}
