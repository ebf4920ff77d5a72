/*
 * Read-only SearchResults view data: the section, an editable view, the session, a class filter
 * and the host view parameter, plus the selected objects that the other view data lack.
 */
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.SearchResults
{
  public interface IViewData
  {
    Section Section { get; }

    IView View { get; }

    ISmSession SmSession { get; }

    ClassFilter Filter { get; }

    string HostApplicationViewParameter { get; }

    ObjectIdentifierCollection SelectedObjects { get; }
  }
}
