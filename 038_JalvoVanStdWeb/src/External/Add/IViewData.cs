/*
 * Read-only Add view data: the section, an editable view, the session, a class filter and the host
 * application's view parameter.
 */
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.Add
{
  public interface IViewData
  {
    Section Section { get; }

    IView View { get; }

    ISmSession SmSession { get; }

    ClassFilter Filter { get; }

    string HostApplicationViewParameter { get; }
  }
}
